/*
 * Checks the daily leaderboard, top-score and statistics clients against a game server started
 * in-process on a free local port, or against a small listener that gives every request one fixed
 * body and status. The constructor starts the server, points GAME_SERVER at it, reloads saved
 * leaderboard data, clears the login state and records prize, board and failure events into lists
 * and a counter; Dispose unhooks them, destroys the created objects and stops the server. The
 * clients answer asynchronously, so tests pump engine frames with Until until a recorded event or
 * state appears, and use Settle to let late answers land before asserting that nothing arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IniZone;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The online parts against the game server's stand-in, started in-process on a free port.</summary>
public class OnlineTests : Scene, IDisposable
{
    /// <summary>
    /// The server also keeps each statistics form it receives in stats, keyed by the device hash.
    /// </summary>
    readonly GameServer.Program server;
    readonly string serverUrl;
    /// <summary>
    /// Every object made through Add, so that Dispose can destroy them all.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// One entry per prize event: id, count, rank, player list and date, in the handler's order.
    /// </summary>
    readonly List<object[]> prizes = new List<object[]>();
    /// <summary>
    /// One entry per board event: player list, index and reload flag.
    /// </summary>
    readonly List<object[]> boards = new List<object[]>();
    int failed;
    /// <summary>
    /// The board's date key, for example today written as year, month and day with no separators.
    /// </summary>
    static readonly string Today = DateTime.Now.ToString("yyyyMMdd");

    public OnlineTests()
    {
        // Each test gets its own free port, so servers from different tests do not clash.
        int port = MainMenuScene.FreePort();
        server = GameServer.Program.Start(port);
        serverUrl = "http://127.0.0.1:" + port + "/nn/";
        // Set before LoadLD and before any client runs, so every request goes to this server.
        Environment.SetEnvironmentVariable("GAME_SERVER", serverUrl);
        LDManager.LoadLD();
        // No completed auto-login, no user name and no server key, so the first score request has
        // to fetch a key.
        LoginMailManager.is_auto_login_comp = 0;
        LoginMailManager.uname = string.Empty;
        LoginMailManager.key_serv_pass = string.Empty;
        LDController.onAddPrizeLDToPlayer += OnPrize;
        Ldrd.onsendTopScoresResponseSuccess += OnBoard;
        Ldrd.onsendTopScoresResponseFailed += OnFailed;
    }

    public void Dispose()
    {
        foreach (GameObject go in objects) UnityEngine.Object.DestroyImmediate(go);
        LDController.onAddPrizeLDToPlayer -= OnPrize;
        Ldrd.onsendTopScoresResponseSuccess -= OnBoard;
        Ldrd.onsendTopScoresResponseFailed -= OnFailed;
        server.Stop();
    }

    void OnPrize(int id, int count, int rank, List<LdData.Player> players, string dd) { prizes.Add(new object[] { id, count, rank, players, dd }); }
    void OnBoard(List<LdData.Player> players, int index, bool reload) { boards.Add(new object[] { players, index, reload }); }
    void OnFailed() { failed++; }

    void Add<T>() where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        objects.Add(go);
        go.AddComponent<T>();
    }

    /// <summary>
    /// Runs up to 2000 frames of step seconds, sleeping 2 ms after each so background answers can
    /// arrive; with the default step that is 40 s of game time. The final assert fails the test if
    /// the condition never became true.
    /// </summary>
    static void Until(Func<bool> done, float step = 0.02f)
    {
        for (int i = 0; i < 2000 && !done(); i++) { EngineHost.RunFrame(step); Thread.Sleep(2); }
        Assert.True(done());
    }

    /// <summary>
    /// Runs 20 frames of 0.02 s (0.4 s of game time) with 10 ms sleeps, giving stray answers time
    /// to arrive before a test asserts that none did.
    /// </summary>
    static void Settle()
    {
        for (int i = 0; i < 20; i++) { EngineHost.RunFrame(0.02f); Thread.Sleep(10); }
    }

    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 bytes, always 32 characters.
    /// </summary>
    static string Md5(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant(); }

    Dictionary<string, object> Post(string page, params string[] kv)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // kv alternates name and value, so it must hold an even number of items; a repeated name
        // keeps its last value.
        for (int i = 0; i < kv.Length; i += 2) form[kv[i]] = kv[i + 1];
        using (HttpClient c = new HttpClient())
            return c.PostAsync(serverUrl + page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result.dictionaryFromJson();
    }

    // another device's score on today's board, signed as the game signs it
    void Seed(string vui, string name, int score)
    {
        // Fetches the key the server hands out for this device's hashed id.
        string kp = Post("zindexjson19.php", "ha", "ACCESS_KEY_PLACEHOLDER", "hsh", Md5(vui))["kp"].ToString();
        // The kp signature is the first 12 hex characters of the MD5 of the fetched key, the score
        // and a fixed suffix.
        Post("rdsconnect.php", "ha", "FORM_KEY_PLACEHOLDER", "tp", "ln2", "vui", vui, "vun", name, "usc", score.ToString(), "ish", "n",
            "kp", Md5(kp + score + "SALT_PLACEHOLDER").Substring(0, 12));
    }

    [Fact]
    public void DailyBoard_LoadsAndHandsThePrizeOfADay()
    {
        Add<InstLD>();
        Add<Ldrd>();
        LDController.loadLD();
        Until(() => LDController.is_ld_loading != 1);
        // is_ld_loading stays 1 while the request is in flight and is 0 after a good answer.
        Assert.Equal(0, LDController.is_ld_loading);
        // Today's board ends at the coming midnight.
        Assert.Equal(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"), LDController.time_end);
        // Three tiers: place 1 gets 3 of prize 1, places 2 to 3 get 2 of prize 2, places 4 to 10
        // get 1 of prize 3.
        Assert.Equal(new[] { "1:1-1x3", "2:2-3x2", "3:4-10x1" }, LDController.prizes.Values.Select(p => p.id + ":" + p.topplace + "-" + p.lastplace + "x" + p.count));
        Assert.Equal(new[] { 1, 2, 3 }, LDController.trophies.Values.Select(t => t.id));

        Seed("other", "Ann", 900);
        TopScores.sendScores(500, false);
        Until(() => boards.Count == 1);
        // With Ann at 900, our 500 is rank 2, and sending records today in the history.
        Assert.Equal(new[] { Today }, LD.history);
        LDController.getPrizeFromServer(Today, LD.history_rank[Today], false);
        Until(() => prizes.Count == 1);
        Assert.Equal(-1, LDController.is_prize_loading);
        // Rank 2 falls in the 2 to 3 tier, so the event carries prize 2, count 2, rank 2.
        Assert.Equal(new object[] { 2, 2, 2 }, prizes[0].Take(3));
        Assert.Equal(new[] { "Ann:900:1", ":500:2" }, ((List<LdData.Player>)prizes[0][3]).Select(p => p.getUname() + ":" + p.getScore() + ":" + p.getRating()));
        LDManager.LoadLD();
        // After the prize is handed out, the reloaded history no longer holds the day.
        Assert.Empty(LD.history);

        Settle();
        LDController.getPrizeFromServer(Today, 2, false);
        Until(() => prizes.Count == 2);
        // Asking again for a day already paid out still raises an event, but with prize id 0.
        Assert.Equal(0, prizes[1][0]);
    }

    [Fact]
    public void DailyBoard_CompletedLoginAsksThePrizesOfTheLoggedInUser()
    {
        Add<InstLD>();
        // Puts this device's own id at 700, alone on today's board and so at rank 1.
        Seed(serverConnector.getUserId(), "Me", 700);
        serverConnectorLogin.loginCompleted("y");
        LoginMailManager.is_auto_login_comp = 1;
        serverConnectorLogin.loginCompleted("n");
        // Neither the "y" before auto-login completes nor the "n" afterwards asks for prizes.
        Settle();
        Assert.Empty(prizes);
        serverConnectorLogin.loginCompleted("y");
        Until(() => prizes.Count == 1);
        // Rank 1 gets the first tier: 3 of prize 1, dated today.
        Assert.Equal(new object[] { 1, 3, 1 }, prizes[0].Take(3));
        Assert.Equal(Today, prizes[0][4]);
    }

    [Fact]
    public void DailyBoard_BadAnswersEndInFailure()
    {
        Add<InstLD>();
        using (Canned canned = new Canned())
        {
            foreach (string body in new[] { "not json", "{}" })
            {
                canned.Body = body;
                LDController.loadLD();
                Until(() => LDController.is_ld_loading != 1);
                // A body that is not JSON, or an empty object, ends loading at -1.
                Assert.Equal(-1, LDController.is_ld_loading);
            }
            // A refusal, a missing prize object, a missing ngh list and a bare array each end the
            // prize request at -1.
            foreach (string body in new[] { "{\"res\":\"n\"}", "{\"res\":\"y\",\"dd\":\"20240101\"}", "{\"res\":\"y\",\"dd\":\"20240101\",\"gpo\":{\"przid\":1,\"ccount\":1}}", "[]" })
            {
                canned.Body = body;
                LDController.getPrizeFromServer("20240101", 1, false);
                Until(() => LDController.is_prize_loading == -1);
            }
            canned.Status = 500;
            canned.Body = "{\"res\":\"y\",\"dd\":\"20240101\",\"gpo\":{\"przid\":1,\"ccount\":1},\"ngh\":[]}";
            LDController.getPrizeFromServer("20240101", 1, false);
            Until(() => LDController.is_prize_loading == -1);
            // An empty date must end at -1 without any request; the unchanged hit count after
            // Settle shows none was made.
            int hits = canned.Hits;
            LDController.getPrizeFromServer(string.Empty, 1, false);
            Assert.Equal(-1, LDController.is_prize_loading);
            Settle();
            Assert.Equal(hits, canned.Hits);
        }
        // None of these answers may raise a prize event.
        Assert.Empty(prizes);
    }

    [Fact]
    public void TopScores_SendFetchesTheKeyAndRanksTheScore()
    {
        Add<Ldrd>();
        Seed("other", "Ann", 900);
        TopScores.sendScores(500, false);
        Until(() => boards.Count == 1);
        // Sending with no key first fetches one from the server.
        Assert.NotEqual(string.Empty, LoginMailManager.key_serv_pass);
        Assert.Equal(new[] { "Ann:900:1", ":500:2" }, ((List<LdData.Player>)boards[0][0]).Select(p => p.getUname() + ":" + p.getScore() + ":" + p.getRating()));
        Assert.Equal(1, boards[0][1]);
        // Index 1 is our zero-based place behind Ann, and the reload flag is true.
        Assert.Equal(true, boards[0][2]);
        LDManager.LoadLD();
        Assert.Equal(2, LD.players.Count);
        Assert.Equal(500, LD.scores);
        Assert.Equal(1, LD.cur_pos_in_dic);
        Assert.Equal(Today, LD.ld_date);
        // The send is also saved locally: two players, our score, our place, today's date and rank
        // 2 in the history.
        Assert.Equal(2, LD.history_rank[Today]);
    }

    [Fact]
    public void TopScores_ReadOnlyReadsAndSaveOnlySavesAndRatesOffline()
    {
        Add<Ldrd>();
        Seed("other", "Ann", 900);
        TopScores.readScores(0);
        Until(() => boards.Count == 1);
        // Reading without a score lists only Ann, and the index is -1 because we are not on the
        // board.
        Assert.Equal(-1, boards[0][1]);
        Assert.Single((List<LdData.Player>)boards[0][0]);

        TopScores.saveScores(1000, false);
        Until(() => boards.Count == 2);
        Assert.Equal(0, boards[1][1]);
        // Saving 1000 puts us ahead of Ann at index 0.
        Assert.Equal(new[] { ":1000:1", "Ann:900:2" }, ((List<LdData.Player>)boards[1][0]).Select(p => p.getUname() + ":" + p.getScore() + ":" + p.getRating()));

        TopScores.readScores(0);
        Until(() => boards.Count == 3);
        Assert.Equal(0, boards[2][1]);
        // A later read returns the saved 1000 from the server.
        Assert.Equal("1000", ((List<LdData.Player>)boards[2][0])[0].getScore());
    }

    [Fact]
    public void TopScores_RefusedOrBrokenAnswersFail()
    {
        Add<Ldrd>();
        // A key the server does not know makes both send and save fail.
        LoginMailManager.key_serv_pass = "not the server's key";
        TopScores.sendScores(500, false);
        Until(() => failed == 1);
        TopScores.saveScores(500, false);
        Until(() => failed == 2);
        using (Canned canned = new Canned())
        {
            // An answer with up set to 0 is a failure, as is a status of 500.
            canned.Body = "{\"up\":0}";
            TopScores.sendScores(500, false);
            Until(() => failed == 3);
            canned.Status = 500;
            TopScores.readScores(500);
            Until(() => failed == 4);
            // Without a key: the key request fails, or its answer has no key.
            LoginMailManager.key_serv_pass = string.Empty;
            // With no key, a key request answered with status 500 fails, and one answered with
            // status 200 but a body holding no key fails as well.
            TopScores.saveScores(500, false);
            Until(() => failed == 5);
            canned.Status = 200;
            TopScores.sendScores(500, false);
            Until(() => failed == 6);
        }
        // A failed call must not raise a board event.
        Assert.Empty(boards);
    }

    [Fact]
    public void Statistics_PostCarriesThePlayAndIsRetriedWithoutServer()
    {
        GameEnvironment.Scores = 1200;
        GameEnvironment.Rank = 7;
        GameEnvironment.Coins = 345;
        PlayerPrefs.SetString("STAGE", "s3");
        // The first statistics post goes to a closed port and fails; pointing the address back at
        // the server afterwards lets the retry succeed.
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + MainMenuScene.FreePort() + "/nn/");
        Add<InstStat>();
        Add<Initer>();
        EngineHost.RunFrame(0.1f);
        Environment.SetEnvironmentVariable("GAME_SERVER", serverUrl);
        string hash = serverConnector.md5GetUserId();
        // The form is stored under the MD5 of the user id, and the retry arrives only after 15 s
        // of game time.
        Until(() => server.stats.ContainsKey(hash), 0.1f);
        Assert.True(Time.time >= 15f);
        Dictionary<string, string> form = server.stats[hash];
        // The form holds the score, rank, coins and stage set above, with irg and itd both "1".
        Assert.Equal(new[] { "1200", "7", "345", "s3", "1", "1" }, new[] { "sc", "rn", "mn", "st", "irg", "itd" }.Select(k => form[k]));
        Assert.True(int.Parse(form["tg"]) >= 15);
        // After the post succeeds, the local ini file holds exactly two entries: krg set to "1"
        // and ktd set to today.
        Until(() => IniFile.Load("zanachka.ini", true).Count == 2);
        Assert.Equal("1", IniFile.Load("zanachka.ini", true)["krg"]);
        Assert.Equal(Today, IniFile.Load("zanachka.ini", true)["ktd"]);
        Assert.Equal(Post("zindexjson19.php", "ha", "ACCESS_KEY_PLACEHOLDER", "hsh", hash)["kp"], LoginMailManager.key_serv_pass);

        LoginMailManager.sendStatToServ("Me", LoginMailManager.TTYPE);
        // A later post with a user name carries irg and itd as "0".
        Until(() => server.stats[hash]["un"] == "Me");
        Assert.Equal("0", server.stats[hash]["irg"]);
        Assert.Equal("0", server.stats[hash]["itd"]);
    }

    [Fact]
    public void Statistics_BrokenAnswerIsRetried()
    {
        using (Canned canned = new Canned())
        {
            canned.Body = "<html>";
            Add<InstStat>();
            Add<Initer>();
            // An HTML body counts as a failure; the second hit comes at 15 s or later, and nothing
            // is written to the ini file.
            Until(() => canned.Hits == 2, 0.1f);
            Assert.True(Time.time >= 15f);
            Assert.Empty(IniFile.Load("zanachka.ini", true));
        }
    }

    /// <summary>A server that answers every post with the same body and status.</summary>
    sealed class Canned : IDisposable
    {
        /// <summary>
        /// Takes requests for any path under the root prefix, so the client's /nn/ pages reach it
        /// too.
        /// </summary>
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Body and Status are read on every request, so a test can change them between calls.
        /// </summary>
        public string Body = string.Empty;
        public int Status = 200;
        /// <summary>
        /// Incremented on the listener's worker thread through Interlocked and read by the test
        /// thread.
        /// </summary>
        public int Hits;

        public Canned()
        {
            int port = MainMenuScene.FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Overrides the address set by the test class, so every client request while this
            // object lives comes here.
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port + "/nn/");
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext c;
                    // Closing the listener in Dispose makes GetContext throw, which ends this
                    // loop.
                    try { c = listener.GetContext(); } catch (Exception) { return; }
                    Interlocked.Increment(ref Hits);
                    c.Response.StatusCode = Status;
                    c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(Body));
                    c.Response.Close();
                }
            });
        }

        public void Dispose() { listener.Close(); }
    }
}
