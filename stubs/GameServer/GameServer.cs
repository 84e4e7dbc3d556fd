// Stand-in for the game's web API (the server at AccountManager.apiURL), for local testing only; not the real server.
// Serves loopback addresses only, keeps all data in memory, and starts from an optional seed file.
// Args: [--urls http://127.0.0.1:5000] [--seed store.json] [--week YYYY-WW (defaults to the ISO week of today)]
using System.Globalization;
using System.Net;
using System.Text.Json;

public class User { public string user_id = "", username = "", user_pass = "", user_email = "", avatar_url = "0"; public int account_type, user_exp, total_ruby; }
public class Record { public string record_id = "", user_id = "", chall_index = "", replay_data = ""; }
public class Battle { public string username, avatar_url; public int is_win, cups; }

// Seed file = this class as JSON: {"users":[{"user_id","username","user_pass","user_email","account_type","avatar_url","user_exp","total_ruby"}],
//   "records":[{"record_id","user_id","chall_index","replay_data"}], "cups":{"2026-49":{"u1":120}}, "battles":{"u1":[{"username","avatar_url","is_win","cups"}]}, "next_record_id":1}
public class Store
{
    public List<User> users = new();
    public List<Record> records = new();
    public Dictionary<string, Dictionary<string, int>> cups = new();
    public Dictionary<string, List<Battle>> battles = new();
    public int next_record_id = 1;
}

public static class GameServerApp
{
    static readonly JsonSerializerOptions json = new() { IncludeFields = true };

    static object ok(string message, object data) => new { errorcode = 1, message, data };
    static object fail(string message) => new { errorcode = 0, message };
    static int toInt(string s) => int.TryParse(s, out var n) ? n : 0;
    static object userJson(User u) => new { u.user_id, u.username, u.user_email, u.account_type, u.avatar_url, u.user_exp, user_data = new { u.total_ruby } };
    static string weekId(DateTime d) => $"{ISOWeek.GetYear(d)}-{ISOWeek.GetWeekOfYear(d):D2}";
    static string prevWeek(string id)
    {
        var p = id.Split('-');
        return weekId(ISOWeek.ToDateTime(int.Parse(p[0]), int.Parse(p[1]), DayOfWeek.Monday).AddDays(-7));
    }

    public static WebApplication create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var urls = builder.Configuration["urls"] ?? "http://127.0.0.1:5000";
        foreach (var u in urls.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            var uri = new Uri(u);
            if (uri.Host != "localhost" && !(IPAddress.TryParse(uri.DnsSafeHost, out var ip) && IPAddress.IsLoopback(ip)))
                throw new ArgumentException("Only loopback addresses are served: " + u);
        }
        builder.WebHost.UseUrls(urls);
        var week = builder.Configuration["week"];
        var seed = builder.Configuration["seed"];
        var store = seed == null ? new Store() : JsonSerializer.Deserialize<Store>(File.ReadAllText(seed), json) ?? new Store();
        foreach (var r in store.records) store.next_record_id = Math.Max(store.next_record_id, toInt(r.record_id) + 1);

        var app = builder.Build();
        string currentWeek() => week ?? weekId(DateTime.Now);
        User byId(string id) => store.users.FirstOrDefault(u => u.user_id == id);
        string uniqueId(string want)
        {
            var id = want;
            while (id == "" || byId(id) != null) id = Guid.NewGuid().ToString("N")[..12];
            return id;
        }
        List<(User u, int c)> ranking(string w) => (store.cups.TryGetValue(w, out var m) ? m : new())
            .Select(kv => (u: byId(kv.Key), c: kv.Value)).Where(t => t.u != null)
            .OrderByDescending(t => t.c).ThenBy(t => t.u.username, StringComparer.Ordinal).ToList();
        object row((User u, int c) t, int i) => new { rank = i + 1, t.u.avatar_url, t.u.username, weekly_cups = t.c, t.u.user_id };
        int rankOf(List<(User u, int c)> rows, string id)
        {
            int i = rows.FindIndex(t => t.u.user_id == id);
            return i < 0 || rows[i].c < 50 ? 0 : i + 1;
        }

        // Every route: POST of form fields; f = form field, p = route value (both "" when absent).
        void post(string pattern, Func<Func<string, string>, Func<string, string>, object> handler) =>
            app.MapPost(pattern, async (HttpContext ctx) =>
            {
                var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : FormCollection.Empty;
                string f(string k) => form[k].ToString();
                string p(string k) => ctx.Request.RouteValues[k]?.ToString() ?? "";
                object result;
                lock (store) result = handler(f, p);
                return Results.Json(result, json);
            });

        post("/register/{game}", (f, p) =>
        {
            if (store.users.Any(u => u.username == f("username"))) return fail("Username already exists");
            var user = new User { user_id = uniqueId(f("user_id")), username = f("username"), user_pass = f("user_pass"), user_email = f("user_email"), account_type = toInt(f("account_type")) };
            store.users.Add(user);
            return ok("Registered", userJson(user));
        });
        post("/login/{game}", (f, p) =>
        {
            var user = store.users.FirstOrDefault(u => u.username == f("username") && f("user_pass") != "" && u.user_pass == f("user_pass"));
            return user == null ? fail("Wrong username or password") : ok("Logged in", userJson(user));
        });
        post("/loginorregister/{game}", (f, p) =>
        {
            var user = f("user_id") == "" ? null : byId(f("user_id"));
            if (user == null)
                store.users.Add(user = new User { user_id = uniqueId(f("user_id")), username = f("username"), avatar_url = f("avatar_url") == "" ? "0" : f("avatar_url"), account_type = toInt(f("account_type")) });
            return ok("Logged in", userJson(user));
        });
        post("/savedata/{user_id}", (f, p) =>
        {
            var user = byId(p("user_id"));
            if (user == null) return fail("User not found");
            if (int.TryParse(f("total_ruby"), out var ruby)) user.total_ruby = ruby;
            if (int.TryParse(f("user_exp"), out var exp)) user.user_exp = exp;
            if (f("avatar_url") != "") user.avatar_url = f("avatar_url");
            return ok("Data saved", userJson(user));
        });
        post("/getuserdata/{user_id}", (f, p) =>
        {
            var user = byId(p("user_id"));
            return user == null ? fail("User not found") : ok("User data", userJson(user));
        });
        post("/saverecord/{user_id}", (f, p) =>
        {
            var user = byId(p("user_id"));
            if (user == null) return fail("User not found");
            var rec = new Record { record_id = (store.next_record_id++).ToString(), user_id = user.user_id, chall_index = f("chall_index"), replay_data = f("replay_data") };
            store.records.Add(rec);
            var played = store.records.FirstOrDefault(r => r.record_id == f("record_id"));
            if (played != null && f("is_win") != "")
            {
                // The battle is listed for the record's owner, seen from the owner's side.
                bool ownerWon = f("is_win") == "0";
                if (!store.battles.TryGetValue(played.user_id, out var list)) store.battles[played.user_id] = list = new();
                list.Add(new Battle { username = user.username, avatar_url = user.avatar_url, is_win = ownerWon ? 1 : 0, cups = ownerWon ? 3 : -1 });
            }
            return ok("Record saved", new { rec.record_id });
        });
        post("/getrecord/{user_id}/{max_level}", (f, p) =>
        {
            if (!int.TryParse(p("max_level"), out var max)) return fail("Invalid max_level");
            var found = store.records.Where(r => r.user_id != p("user_id") && int.TryParse(r.chall_index, out var c) && c <= max && byId(r.user_id) != null).ToList();
            if (found.Count == 0) return fail("No opponent found");
            var rec = found[Random.Shared.Next(found.Count)];
            var owner = byId(rec.user_id);
            return ok("Opponent found", new { rec.record_id, rec.replay_data, rec.user_id, rec.chall_index, owner.username, owner.avatar_url, owner.user_exp });
        });
        post("/getweeklycups/{cups}/{user_id}", (f, p) =>
        {
            var user = byId(p("user_id"));
            if (user == null) return fail("User not found");
            if (!int.TryParse(p("cups"), out var cups)) return fail("Invalid cups");
            var w = currentWeek();
            if (!store.cups.TryGetValue(w, out var m)) store.cups[w] = m = new();
            m[user.user_id] = cups;
            var rows = ranking(w);
            var me = new { rank = rankOf(rows, user.user_id), weekly_cups = cups, min_top_cups = rows.Count >= 20 ? rows[19].c : 0 };
            return ok("Weekly cups", new { rows = rows.Take(20).Select(row).ToList(), me });
        });
        post("/getweekly_battle_result/{user_id}/{week_id}", (f, p) =>
        {
            var user = byId(p("user_id"));
            if (user == null) return fail("User not found");
            var cur = currentWeek();
            var last = ranking(prevWeek(cur));
            var legends = store.cups.Keys.Where(k => string.CompareOrdinal(k, cur) < 0).OrderByDescending(k => k, StringComparer.Ordinal)
                .Select(ranking).Where(r => r.Count > 0)
                .Select(r => new { r[0].u.avatar_url, r[0].u.username, weekly_cups = r[0].c, r[0].u.user_id }).ToList();
            var battles = store.battles.TryGetValue(user.user_id, out var list) ? Enumerable.Reverse(list).ToList() : new();
            return ok("Weekly battle result", new { weekly_cups_id = cur, last_week_rank = rankOf(last, user.user_id), weekly_ranks = last.Take(20).Select(row).ToList(), legends, battles });
        });
        return app;
    }

    public static void Main(string[] args) { create(args).Run(); }
}
