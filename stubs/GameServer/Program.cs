// Stand-in for the game's server (the PHP pages the game posts its forms to): answers each
// page and `ha` the game sends with the keys the game reads, from an in-memory state of what
// it was sent. Listens on http://127.0.0.1:PORT/ only; the port comes from the command line.
// Usage: dotnet GameServer.dll PORT   (the game's GAME_SERVER is then http://127.0.0.1:PORT/nn/)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public class Program
    {
        private const string SALT = "SALT_PLACEHOLDER";
        private const string KEY_HA = "ACCESS_KEY_PLACEHOLDER";
        private const string FORM_HA = "FORM_KEY_PLACEHOLDER";
        // the daily board's prizes by place: item id, top place, last place, count
        private static readonly int[][] PRIZES = { new[] { 1, 1, 1, 3 }, new[] { 2, 2, 3, 2 }, new[] { 3, 4, 10, 1 } };
        private static readonly int[] TROPHIES = { 1, 2, 3 };

        private class Entry { public string name; public int score; }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> keys = new Dictionary<string, string>();      // device hash -> kp
        private readonly Dictionary<string, string> lastSeen = new Dictionary<string, string>();  // device hash -> day
        private readonly Dictionary<string, Dictionary<string, Entry>> days = new Dictionary<string, Dictionary<string, Entry>>(); // day -> vui -> best
        private readonly HashSet<string> taken = new HashSet<string>();                            // day/vui of prizes handed out
        /// <summary>The last statistics form of each device hash.</summary>
        public readonly Dictionary<string, Dictionary<string, string>> stats = new Dictionary<string, Dictionary<string, string>>();

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("game server stand-in on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static Program Start(int port)
        {
            Program server = new Program();
            server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.listener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        public void Stop() { listener.Close(); }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                // a client that left, or a stop, ends only this answer
                try { Handle(ctx); } catch (Exception) { }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                f[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty;
            }
            object answer;
            lock (this) answer = Answer(ctx.Request.Url.Segments.Last(), f);
            byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "not found" : JsonSerializer.Serialize(answer));
            ctx.Response.StatusCode = answer == null ? 404 : 200;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static string Get(Dictionary<string, string> f, string key) { return f.TryGetValue(key, out string v) ? v : string.Empty; }
        private static string Md5(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant(); }
        private static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }
        private static Dictionary<string, object> No() { return new Dictionary<string, object> { { "res", "n" } }; }

        private object Answer(string page, Dictionary<string, string> f)
        {
            string ha = Get(f, "ha");
            string vui = Get(f, "vui");
            switch (page)
            {
                case "zindexjson19.php":
                    string hsh = Get(f, "hsh");
                    if (ha == KEY_HA) return new Dictionary<string, object> { { "kp", Key(hsh) } };
                    if (ha != "kz179") return No();
                    string seen = lastSeen.TryGetValue(hsh, out string d) ? d : null;
                    lastSeen[hsh] = Today;
                    stats[hsh] = f;
                    return new Dictionary<string, object> { { "irg", seen == null ? "y" : "n" }, { "itd", seen != Today ? "y" : "n" }, { "kp", Key(hsh) } };
                case "rdsconnect.php":
                    if (ha != FORM_HA || !Signed(f)) return No();
                    Save(f);
                    return Board(vui);
                case "onlyrdsconnect.php":
                    return ha == FORM_HA ? Board(vui) : No();
                case "onlysvrdsconnect.php":
                    if (ha != FORM_HA || !Signed(f)) return No();
                    Save(f);
                    Entry me = Day(Today).TryGetValue(vui, out Entry e) ? e : null;
                    return new Dictionary<string, object> { { "res", "y" }, { "sc", me == null ? 0 : me.score }, { "dd", Today } };
                case "zld.php":
                    return Ld(ha, vui, f);
                case "test.php":
                    return f;
            }
            return null;
        }

        private string Key(string hsh)
        {
            if (!keys.ContainsKey(hsh)) keys[hsh] = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
            return keys[hsh];
        }

        // a score counts only when kp is the first 12 hex of md5(key + score + salt)
        private bool Signed(Dictionary<string, string> f)
        {
            return keys.TryGetValue(Md5(Get(f, "vui")), out string key) && Get(f, "kp") == Md5(key + Get(f, "usc") + SALT).Substring(0, 12);
        }

        private Dictionary<string, Entry> Day(string day)
        {
            if (!days.ContainsKey(day)) days[day] = new Dictionary<string, Entry>();
            return days[day];
        }

        // keeps the best score of the day and the name; a score marked false (ish) is not kept
        private void Save(Dictionary<string, string> f)
        {
            if (Get(f, "ish") == "y" || !int.TryParse(Get(f, "usc"), out int score)) return;
            Dictionary<string, Entry> day = Day(Today);
            string vui = Get(f, "vui");
            if (!day.ContainsKey(vui)) day[vui] = new Entry { name = string.Empty };
            if (Get(f, "vun") != string.Empty) day[vui].name = Get(f, "vun");
            day[vui].score = Math.Max(day[vui].score, score);
        }

        private List<KeyValuePair<string, Entry>> Ranked(string day)
        {
            return Day(day).OrderByDescending(p => p.Value.score).ToList();
        }

        private Dictionary<string, object> Player(List<KeyValuePair<string, Entry>> ranked, int i)
        {
            string rank = stats.TryGetValue(Md5(ranked[i].Key), out Dictionary<string, string> s) ? Get(s, "rn") : "0";
            return new Dictionary<string, object> { { "sc", ranked[i].Value.score }, { "nm", ranked[i].Value.name }, { "rt", i + 1 }, { "rg", rank } };
        }

        // today's top ten, and the user after them when placed lower; up is the user's index in us
        private Dictionary<string, object> Board(string vui)
        {
            List<KeyValuePair<string, Entry>> ranked = Ranked(Today);
            int place = ranked.FindIndex(p => p.Key == vui);
            List<object> us = new List<object>();
            for (int i = 0; i < ranked.Count && i < 10; i++) us.Add(Player(ranked, i));
            if (place >= 10) us.Add(Player(ranked, place));
            return new Dictionary<string, object> { { "up", Math.Min(place, 10) }, { "us", us }, { "dd", Today } };
        }

        private object Ld(string ha, string vui, Dictionary<string, string> f)
        {
            switch (ha)
            {
                case "kv890":
                    return new Dictionary<string, object> {
                        { "tph", TROPHIES.Select(t => new Dictionary<string, object> { { "iid", t } }).ToList() },
                        { "tmend", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") },
                        { "prz", PRIZES.Select(p => new Dictionary<string, object> { { "iid", p[0] }, { "tpl", p[1] }, { "lpl", p[2] }, { "cco", p[3] } }).ToList() } };
                case "kv290":
                    // the first day on which the user's place won a prize not handed out yet
                    string day = days.Keys.OrderBy(k => k).FirstOrDefault(k => !taken.Contains(k + "/" + vui) && PrizeOf(Ranked(k).FindIndex(p => p.Key == vui) + 1) != null);
                    return day == null ? No() : Prize(day, vui);
                case "kv790":
                    return Get(f, "dd") == string.Empty ? No() : Prize(Get(f, "dd"), vui);
                case "kv792":
                    taken.Add(Get(f, "dd") + "/" + vui);
                    return new Dictionary<string, object> { { "res", "y" } };
            }
            return No();
        }

        private static int[] PrizeOf(int place)
        {
            return PRIZES.FirstOrDefault(p => place >= p[1] && place <= p[2]);
        }

        // the user's place on that day, its prize unless handed out, and the players around it
        private Dictionary<string, object> Prize(string day, string vui)
        {
            List<KeyValuePair<string, Entry>> ranked = Ranked(day);
            int place = ranked.FindIndex(p => p.Key == vui) + 1;
            int[] prize = taken.Contains(day + "/" + vui) ? null : PrizeOf(place);
            List<object> ngh = new List<object>();
            for (int i = Math.Max(0, place - 3); place > 0 && i < Math.Min(ranked.Count, place + 2); i++) ngh.Add(Player(ranked, i));
            return new Dictionary<string, object> {
                { "res", "y" }, { "dd", day }, { "rnk", place }, { "dl", "y" },
                { "gpo", new Dictionary<string, object> { { "przid", prize == null ? 0 : prize[0] }, { "ccount", prize == null ? 0 : prize[3] } } },
                { "ngh", ngh } };
        }
    }
}
