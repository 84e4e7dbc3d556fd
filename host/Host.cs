// The host program: plays the engine's part. It starts on the Title scene, builds the scenes as the
// engine would load them (Scenes.cs), runs the frames and reads commands from standard input, one a
// line. Settings: GAME_API_URL (the game server), GAME_PREFS (the saved values' file),
// GAME_ASPECT (the screen's shape, 16:9 by default) and GAME_PLATFORM (LinuxPlayer, Android, IPhonePlayer).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Host
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        Scenes.apiURL = Environment.GetEnvironmentVariable("GAME_API_URL") ?? Scenes.apiURL;
        PlayerPrefs.load(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.json");
        if (float.TryParse(Environment.GetEnvironmentVariable("GAME_ASPECT"), NumberStyles.Float, CultureInfo.InvariantCulture, out float aspect)) {
            Camera.screenAspect = aspect;
        }
        if (Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out RuntimePlatform platform)) {
            Application.platform = platform;
        }
        Scenes.register();
        Engine.load("Title");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            try {
                run(line);
            } catch (Exception e) {
                Engine.print("error: " + e.Message);
            }
            PlayerPrefs.Save();
        }
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command, then a frame (wait runs its own frames).</summary>
    public static void run(string line)
    {
        var w = named(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0]) {
            case "scene": SceneManager.LoadScene(w[1]); break;
            case "click": click(w[1], w[2], w.Skip(3).ToArray()); break;
            case "toggle": field<Toggle>(w[1], w[2]).isOn = w[3] == "on"; break;
            case "type": field<InputField>(w[1], w[2]).text = string.Join(" ", w.Skip(3)); break;
            case "tap": tap(int.Parse(w[1]), int.Parse(w[2])); break;
            case "key": Input.press(Enum.Parse<KeyCode>(w[1])); break;
            case "network":
                Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "wait": Engine.wait(double.Parse(w[1], CultureInfo.InvariantCulture)); return;
            case "show": show(); return;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        Engine.frame(0f);
    }

    /// <summary>A name may hold spaces (BattleBox 0): the longest run of words after the command that names something.</summary>
    static string[] named(string[] w)
    {
        for (int j = w.Length - 2; j > 1; j--) {
            string name = string.Join(" ", w, 1, j);
            if (Engine.all().Any(g => g.name == name)) return new[] { w[0], name }.Concat(w.Skip(j + 1)).ToArray();
        }
        return w;
    }

    /// <summary>The live components named by their object's name or their type's name, active ones first.</summary>
    static Component[] find(string name)
    {
        return Engine.all().SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == name || c.gameObject.name == name)
            .OrderBy(c => !c.gameObject.activeInHierarchy).ToArray();
    }

    /// <summary>A button (unless it is off): calls the method with the arguments, which are ints, strings or the
    /// component's own field of that name.</summary>
    static void click(string name, string method, string[] args)
    {
        object target = find(name).FirstOrDefault(c => c.GetType().GetMethod(method) != null);
        target ??= Engine.all().FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("nothing named " + name);
        if (target is Component c && c.GetComponent<Button>() is Button b && !b.interactable) {
            Engine.print("button " + name + " is off");
            return;
        }
        var m = target.GetType().GetMethod(method);
        var ps = m.GetParameters();
        var values = ps.Select((p, i) => i >= args.Length ? p.DefaultValue
            : p.ParameterType == typeof(int) ? int.Parse(args[i])
            : p.ParameterType == typeof(bool) ? args[i] == "true" || args[i] == "on"
            : p.ParameterType == typeof(string) ? (object)args[i]
            : target.GetType().GetField(args[i], Fields).GetValue(target)).ToArray();
        try {
            var result = m.Invoke(target, values);
            if (m.ReturnType != typeof(void)) Engine.print("= " + result);
        } catch (TargetInvocationException e) {
            ExceptionDispatchInfo.Throw(e.InnerException);
        }
    }

    static T field<T>(string name, string fieldName)
    {
        return find(name).Select(c => c.GetType().GetField(fieldName, Fields)?.GetValue(c)).OfType<T>().FirstOrDefault()
            ?? throw new ArgumentException("no " + typeof(T).Name + " " + fieldName + " on " + name);
    }

    /// <summary>A click on a board tile, delivered as the engine does (OnMouseDown).</summary>
    static void tap(int row, int col)
    {
        var item = UnityEngine.Object.FindObjectsOfType<PicItem>().FirstOrDefault(p => p.getX() == row && p.getY() == col);
        if (item == null) Engine.print("no tile at " + row + " " + col);
        else item.gameObject.SendMessage("OnMouseDown");
    }

    public static void show()
    {
        foreach (var g in Engine.all().Where(g => g.activeInHierarchy)) {
            if (Scenes.panels.Contains(g)) Engine.print("panel " + g.name);
            foreach (var c in g.GetComponents<Component>()) {
                if (c is Text t) Engine.print("text " + g.name + ": " + t.text);
                if (c is Toggle tg) Engine.print("toggle " + g.name + ": " + (tg.isOn ? "on" : "off"));
                if (c is Image i && i.sprite != null) Engine.print("image " + g.name + ": " + i.sprite.name);
                if (c is LineRenderer l) Engine.print("line " + g.name + ": " + l.GetPosition(0) + " -> " + l.GetPosition(1));
            }
        }
        if (PicBoard.instance == null) return;
        Engine.print("board:");
        var items = UnityEngine.Object.FindObjectsOfType<PicItem>();
        for (int r = 0; r < PicBoard.instance.getRows(); r++) {
            Engine.print(string.Concat(Enumerable.Range(0, PicBoard.instance.getCols()).Select(c =>
                (items.FirstOrDefault(p => p.getX() == r && p.getY() == c)?.getPicIndex().ToString() ?? ".").PadLeft(3))));
        }
    }
}
