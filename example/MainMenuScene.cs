/*
 * Starts the game server on a free loopback port, points GAME_SERVER at it and builds the menu
 * through EngineHost. One scene action creates the caller's objects plus an "Online" object; it
 * runs once here and is also registered as level "MainMenu", so loading that level builds them
 * again. Build then wires a MainGUI tree of child objects made by Add, Window and Timer and
 * returns it. Board and Show work on that tree.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the main menu scene as its prefab would be: MainGUI with its fields wired to
/// placeholder objects, the online components against the game server's stand-in (started here on
/// a free port of 127.0.0.1) and the given scene objects, the ship and banner prefabs the menu
/// loads, and the scenes it opens.
/// </summary>
public static class MainMenuScene
{
    public static MainGUI Build(Action sceneObjects)
    {
        int port = FreePort();
        GameServer.Program.Start(port);
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port + "/nn/");
        Action scene = () => {
            sceneObjects();
            // Each AddComponent returns the new component, and .gameObject leads back to the same
            // object, so InstLD, Ldrd and InstStat all sit on "Online".
            new GameObject("Online").AddComponent<InstLD>().gameObject.AddComponent<Ldrd>().gameObject.AddComponent<InstStat>();
        };
        scene();

        // i runs 1 to 3, registering "Ships/Ship1" to "Ships/Ship3", the same paths DataBase.Ships
        // lists; each ship's picture is named after it, for example "Ship2 picture".
        for (int i = 1; i <= 3; i++)
        {
            GameObject ship = EngineHost.Prefab("Ship" + i);
            ship.AddComponent<ShipContol>().MainPic = new Sprite { name = "Ship" + i + " picture" };
            EngineHost.RegisterPrefab("Ships/Ship" + i, ship);
        }
        EngineHost.RegisterPrefab("MainMenuWindows/Baner Sale", EngineHost.Prefab("Baner Sale"));
        EngineHost.RegisterScene("MainMenu", 0, scene);
        EngineHost.RegisterScene("hungar", 1, null);

        MainGUI m = new GameObject("MainGUI").AddComponent<MainGUI>();
        Transform t = m.transform;
        m.MainMenu = Add<Canvas>(t, "Menu");
        m.MainMenu.worldCamera = m.UI2Camera = Add<Camera>(t, "UICamera");
        Transform bar = Add<Transform>(t, "TopBar");
        m.Top = Add<UI_Pnl_Top>(bar, "Top");
        m.TopCoCr = Add<UI_Pnl_Top>(bar, "TopCoCr");
        m.TopCoCrEn = Add<UI_Pnl_Top>(bar, "TopCoCrEn");
        m.Coins_UI = new[] { Add<Text>(t, "Coins") };
        m.Crystal_UI = new[] { Add<Text>(t, "Crystals") };
        m.Rank_UI = Add<UI_Pnl_Rank>(t, "Rank");
        m.Rank_UI.Rank = Add<Text>(m.Rank_UI.transform, "RankText");
        m.tp = Add<UI_TechPanel>(t, "Tech");
        m.Settings = Window("Settings");
        m.LabWin = Window("Lab");
        m.SurvivalInfo = Window("SurvivalInfo");
        m.StageInfo = Window("StageInfo");
        m.InDevelopment = Add<Transform>(t, "InDevelopment").gameObject;
        m.MishaPref = EngineHost.Prefab("Misha");
        m.IAP_Shop = Add<UI_Wnd_IAP>(t, "IAP");
        m.IAP_Shop.CoinShop = Add<Transform>(m.IAP_Shop.transform, "CoinShop").gameObject;
        m.IAP_Shop.CrystalShop = Add<Transform>(m.IAP_Shop.transform, "CrystalShop").gameObject;
        m.IAP_Shop.BoxShop = Add<Transform>(m.IAP_Shop.transform, "BoxShop").gameObject;
        m.MainSound = Add<PlaySound>(t, "MainSound");
        m.ButtonSound = Add<PlaySound>(t, "ButtonSound");
        m.ShopTimer = Timer(m, "ShopTimer", "ShopTimerDone");
        m.SaleTimer = Timer(m, "SaleTimer", "StopSale");
        m.LabComplete = Add<Transform>(t, "LabComplete").gameObject;
        m.ScoreWarning = Add<Transform>(t, "ScoreWarning").gameObject;
        m.ShipPic = Add<Image>(t, "ShipPic");
        m.NewMods = Add<Transform>(t, "NewMods").gameObject;
        // The box is inactive while UI_MailBox is added, so Unity holds back its Awake and
        // OnEnable until SetActive(true) below, when NewMark and Count are already set.
        Transform box = Add<Transform>(t, "MailBox");
        box.gameObject.SetActive(false);
        UI_MailBox mail = box.gameObject.AddComponent<UI_MailBox>();
        mail.NewMark = Add<Transform>(mail.transform, "NewMark").gameObject;
        mail.Count = Add<Text>(mail.transform, "Count");
        mail.gameObject.SetActive(true);
        m.LoadingScreenPref = EngineHost.Prefab("LoadingScreen");
        // These three start hidden; Show names the tech panel and the in-development state only
        // while they are active, and it reports the shop by IAP_Shop.IsShow.
        foreach (GameObject hidden in new[] { m.tp.gameObject, m.InDevelopment, m.IAP_Shop.gameObject })
            hidden.SetActive(false);
        return m;
    }

    /// <summary>Sends a score to today's board, then asks for the day's prize.</summary>
    public static void Board(int score)
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        TopScores.sendScores(score, false);
        // Polls at most 100 times, each time a 0.05-second frame plus a 20 ms sleep, and stops as
        // soon as history_rank holds today's eight-digit key.
        for (int i = 0; i < 100 && !LD.history_rank.ContainsKey(today); i++) { EngineHost.RunFrame(0.05f); Thread.Sleep(20); }
        if (LD.history_rank.ContainsKey(today)) LDController.getPrizeFromServer(today, LD.history_rank[today], false);
    }

    /// <summary>What the menu shows, in one line.</summary>
    public static string Show(MainGUI m)
    {
        // With the shop showing, the coin shop wins over the crystal shop, and "boxes" is used
        // when neither is active, followed by " from " and Source; otherwise "closed".
        string shop = m.IAP_Shop.IsShow ? (m.IAP_Shop.CoinShop.activeSelf ? "coins" : m.IAP_Shop.CrystalShop.activeSelf ? "crystals" : "boxes") + " from " + m.IAP_Shop.Source : "closed";
        string windows = string.Empty;
        // Only direct children are visited; names ending in "(Clone)" mark instantiated copies,
        // each added after a space, and finding none gives " none".
        foreach (Transform c in m.transform)
            if (c.name.EndsWith("(Clone)")) windows += " " + c.name;
        // The offer part shows either "offer-ready" or the shop timer's text, and the sale part
        // appears only while the sale timer's art is active.
        return "level '" + Application.loadedLevelName + "' coins " + m.Coins_UI[0].text + " crystals " + m.Crystal_UI[0].text
            + " rank " + m.Rank_UI.Rank.text + " ship " + m.ShipPic.sprite.name + " mails " + UI_MailBox.Mails.Count
            + " shop " + shop + (m.tp.gameObject.activeSelf ? " tech" : "") + (m.InDevelopment.activeSelf ? " in-development" : "")
            + (m.LabComplete.activeSelf ? " offer-ready" : " offer-in " + m.ShopTimer.TimeText.text) + (m.SaleTimer.Art.activeSelf ? " sale-ends-in " + m.SaleTimer.TimeText.text : "")
            + (m.ScoreWarning.activeSelf ? " score-hint" : "") + " windows:" + (windows == string.Empty ? " none" : windows);
    }

    /// <summary>A free port of 127.0.0.1.</summary>
    public static int FreePort()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    public static T Add<T>(Transform parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // A new GameObject already has a Transform, so for T = Transform the existing one is
        // returned instead of adding a second.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    private static GameObject Window(string name)
    {
        GameObject w = EngineHost.Prefab(name);
        w.AddComponent<Canvas>();
        return w;
    }

    private static UI_Timer Timer(MainGUI m, string name, string done)
    {
        // Timer objects hang under the menu itself; DoneTarget and DoneMessage are set to the
        // MainGUI object and a message name, such as "StopSale" for the sale timer.
        UI_Timer timer = Add<UI_Timer>(m.transform, name);
        timer.Art = Add<Transform>(timer.transform, "Art").gameObject;
        timer.TimeText = Add<Text>(timer.transform, "Time");
        timer.DoneTarget = m.gameObject;
        timer.DoneMessage = done;
        return timer;
    }
}
