// Small replacement for the LeanTween script library (not served by NuGet), written from its one
// caller: scale(...) tweens an object's scale over the time, after setDelay's delay, on the
// engine's frames.
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal float time, delay, elapsed;
    internal bool begun;

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween _runner;
    readonly List<LTDescr> _tweens = new List<LTDescr>();

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        if (_runner == null) {
            var go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            _runner = go.AddComponent<LeanTween>();
        }
        var d = new LTDescr { target = gameObject, to = to, time = time };
        _runner._tweens.Add(d);
        return d;
    }

    void Update()
    {
        foreach (var d in _tweens.ToArray()) {
            d.elapsed += Time.deltaTime;
            if (d.target == null) {
                _tweens.Remove(d);
                continue;
            }
            if (d.elapsed < d.delay) continue;
            if (!d.begun) {
                d.begun = true;
                d.from = d.target.transform.localScale;
            }
            float t = d.time <= 0 ? 1f : (d.elapsed - d.delay) / d.time;
            d.target.transform.localScale = Vector3.Lerp(d.from, d.to, t);
            if (t >= 1f) _tweens.Remove(d);
        }
    }
}
