/*
 * Builds the main menu scene and checks its startup wiring, currency display, single-instance
 * rule, buttons, sale timers and sign-in gating. Each test starts from the fresh engine scene and
 * empty save folder that the base class sets up. The constructor reloads the game environment,
 * clears the menu singleton, turns sign-in off and sends console output into a string writer, so
 * that the analytics and social lines the game prints can be asserted on. Dispose resets the same
 * shared static state afterwards. Tests advance engine time with EngineHost.RunFrame and Run
 * between their asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu (MainGUI) in a scene built as its prefab would be.</summary>
public class MenuTests : Scene, IDisposable
{
    /// <summary>
    /// Collects everything written to Console during a test; tests read it with ToString and clear
    /// it through its StringBuilder.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    /// <summary>
    /// The console writer from before the test, so that Dispose can restore it; otherwise later
    /// tests would keep writing into this test's log.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public MenuTests()
    {
        // The save folder is new and empty, so each test starts from whatever Load yields for no
        // saved data.
        GameEnvironment.Load();
        // Clearing the static instance lets the first menu built in a test claim it, so a menu
        // left over from another test cannot turn the new one into the duplicate.
        MainGUI.Instance = null;
        Social.SignInWorks = false;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        // The menu's online objects leave the game server's events, as they do when the menu goes.
        foreach (InstLD online in UnityEngine.Object.FindObjectsOfType<InstLD>()) UnityEngine.Object.DestroyImmediate(online.gameObject);
        Console.SetOut(console);
        Social.SignInWorks = false;
        // Unhooks the leaderboard window's prize handler from the static event, so its calls do
        // not carry over into the next test.
        LDController.onAddPrizeLDToPlayer -= UI_Win_LeaderBoard.onAddPrizeLDToPlayer;
    }

    // The menu scene as the example builds it, with no scene objects of its own.
    static MainGUI Menu() { return MainMenuScene.Build(() => { }); }

    /// <summary>
    /// Counts live objects of exactly this name, including the "(Clone)" suffix that instantiated
    /// prefabs get; tests use it to check that a prefab was created exactly once.
    /// </summary>
    static int Count(string name) { return Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), x => x.name == name).Length; }

    [Fact]
    public void MainMenu_StaysWiresSignsInAndRunsItsButtons()
    {
        // Shown zero-padded to seven digits: 123 becomes "0000123" and 45 becomes "0000045".
        GameEnvironment.Coins = 123;
        GameEnvironment.Crystals = 45;
        MainGUI m = Menu();
        EngineHost.RunFrame(0.1f);
        Assert.True(m == MainGUI.Instance && m.IAP_Shop == UI_Wnd_IAP.Instance && m.LabComplete.activeSelf);
        Assert.Equal("0000123 0000045", m.Coins_UI[0].text + " " + m.Crystal_UI[0].text);
        Assert.Equal("Ship1 picture", m.ShipPic.sprite.name);
        Assert.Equal(1, Count("Misha(Clone)"));
        // Sign-in was turned off in the constructor, so no login line is expected.
        Assert.DoesNotContain("GC login is OK", log.ToString());

        MainGUI second = Menu();
        EngineHost.RunFrame(0.1f);
        // A second menu built while m holds the instance is gone after one frame; a Unity object
        // tests false once it is destroyed.
        Assert.False(second);

        // Prize 2 with count 3 raises the coins from 123 to 126 and puts exactly one mail in the
        // box.
        LDController.addPrizes(2, 3, 2, new List<LdData.Player>(), "20250101");
        Assert.Equal("0000126", m.Coins_UI[0].text);
        Assert.Single(UI_MailBox.Mails);

        m.Tech();
        m.Lab();
        m.ShowSettings();
        m.ShowIAP_Restore();
        m.EnegryButton();
        Assert.True(m.tp.gameObject.activeSelf && m.InDevelopment.activeSelf && m.IAP_Shop.CoinShop.activeSelf);
        // The Lab window's canvas renders through the menu's UI2Camera.
        Assert.Same(m.UI2Camera, m.transform.Find("Lab(Clone)").GetComponent<Canvas>().worldCamera);
        Assert.NotNull(m.transform.Find("Settings(Clone)"));
        m.ShowIAP_Crystal();
        Assert.True(m.IAP_Shop.CrystalShop.activeSelf && !m.IAP_Shop.CoinShop.activeSelf);
        m.ShowIAP_Chest();
        Assert.True(m.IAP_Shop.BoxShop.activeSelf);
        // Survival info opens only once stages are unlocked; the first call creates nothing.
        m.GoSurvival();
        Assert.Null(m.transform.Find("SurvivalInfo(Clone)"));
        GameEnvironment.UnlockStages = true;
        m.GoSurvival();
        Assert.NotNull(m.transform.Find("SurvivalInfo(Clone)"));
        foreach (string e in new[] { "MM_BT_LAB", "MM_BT_SETT", "MM_BT_ENERG", "MM_BT_SH_CRYSTALS", "MM_BT_SHOP", "MM_BT_SURVIVAL" })
            Assert.Contains("Flurry event: " + e, log.ToString());

        GameEnvironment.MenuActiveStage = GameEnvironment.DataBase.Stages[0];
        // The component is added while the object is inactive, so Nom is set before its enable
        // handler runs; that handler then fills in "1" for the first stage.
        Text nom = MainMenuScene.Add<Text>(m.transform, "StageInfo");
        nom.gameObject.SetActive(false);
        nom.gameObject.AddComponent<UI_Wnd_StageInfo>().Nom = nom;
        nom.gameObject.SetActive(true);
        Assert.Equal("1", nom.text);
        m.ShowHungar();
        // At 0.5 s only the loading screen exists; the level "hungar" is loaded by 1.5 s, and the
        // menu survives the load.
        EngineHost.Run(0.5f);
        Assert.Equal(1, Count("LoadingScreen(Clone)"));
        Assert.Equal(string.Empty, Application.loadedLevelName);
        EngineHost.Run(1f);
        Assert.Equal("hungar", Application.loadedLevelName);
        Assert.True(m);

        nom.text = string.Empty;
        m.MainMenu.gameObject.SetActive(false);
        GameEnvironment.Coins = 200;
        Time.timeScale = 0;
        // Loading MainMenu must show the menu and top bar again, hide TopCoCr, reset timeScale
        // from 0 to 1, refill the stage text and save, which is why the Load below still reads 200
        // coins.
        Application.LoadLevel("MainMenu");
        Assert.True(m.MainMenu.gameObject.activeSelf && m.Top.gameObject.activeSelf && !m.TopCoCr.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("1", nom.text);
        GameEnvironment.Load();
        Assert.Equal(200, GameEnvironment.Coins);
        float played = GameEnvironment.GameTime;
        EngineHost.Run(1f);
        // GameTime grows by about one second for each second run, within 0.01 s.
        Assert.InRange(GameEnvironment.GameTime - played, 0.99f, 1.01f);
        Assert.InRange(GameEnvironment.InGameTime, 0.99f, 1.01f);
    }

    [Fact]
    public void Sale_StartsOncePerThresholdAndEndsWithTheThirdShip()
    {
        MainGUI m = Menu();
        EngineHost.RunFrame(0.1f);
        // A SaleTimer of 0 means no sale is running.
        Assert.Equal(0, GameEnvironment.SaleTimer);
        Assert.False(m.SaleTimer.Art.activeSelf);

        GameEnvironment.Rank = 12;
        m.UpdateData();
        // Two updates at rank 12 must start the sale stored under key 10 only once, leave key 4
        // unset and create a single banner.
        m.UpdateData();
        Assert.Equal("Start", PlayerPrefs.GetString("IapSale10"));
        Assert.Equal("No", PlayerPrefs.GetString("IapSale4", "No"));
        Assert.Equal(10, PlayerPrefs.GetInt("CurrentSale"));
        // SaleTimer is an end time in ticks, about 24 hours ahead of now.
        Assert.InRange(new TimeSpan(GameEnvironment.SaleTimer - DateTime.Now.Ticks).TotalHours, 23.9, 24);
        Assert.Equal(GameEnvironment.SaleTimer, m.SaleTimer.EndTime);
        Assert.True(m.SaleTimer.Art.activeSelf && !m.SaleTimer.Stop);
        Assert.Equal(1, Count("Baner Sale(Clone)"));

        // Activating the third hangar ship (index 2) ends the sale: the key reads "End" and the
        // timer and CurrentSale go back to 0.
        GameEnvironment.HShipStatus[2] = HangarShipStatus.Active;
        m.UpdateData();
        Assert.Equal("End", PlayerPrefs.GetString("IapSale10"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentSale"));
        Assert.Equal(0, GameEnvironment.SaleTimer);
        Assert.False(m.SaleTimer.Art.activeSelf);

        // The free shop offer counts down from the last one.
        PlayerPrefs.SetString("AdsLastShow", DateTime.Now.Ticks.ToString());
        m.UpdateData();
        Assert.True(m.ShopTimer.Art.activeSelf && !m.LabComplete.activeSelf && !m.ShopTimer.Stop);
        // The offer ends AdsTimeLine.Delay seconds after AdsLastShow; the 2 s lower bound allows
        // for time spent since.
        Assert.InRange(new TimeSpan(m.ShopTimer.EndTime - DateTime.Now.Ticks).TotalSeconds, AdsTimeLine.Delay - 2, AdsTimeLine.Delay);
        // Moving the end time to now makes the next frame hide the timer art and show LabComplete
        // again.
        m.ShopTimer.EndTime = DateTime.Now.Ticks;
        EngineHost.RunFrame(0.1f);
        Assert.True(m.LabComplete.activeSelf && !m.ShopTimer.Art.activeSelf);
    }

    [Fact]
    public void SignIn_GatesScoreHintBoardsAndAchievements()
    {
        // A score of 10001 is expected to raise the score hint; rank 10 is expected to be reported
        // as the rank-10 achievement.
        GameEnvironment.Scores = 10001;
        GameEnvironment.Rank = 10;
        Social.SignInWorks = true;
        MainGUI m = Menu();
        EngineHost.RunFrame(0.1f);
        Assert.Contains("GC login is OK", log.ToString());
        Assert.True(m.ScoreWarning.activeSelf);
        m.RankButton();
        Assert.Contains("Social: achievements shown", log.ToString());
        m.ScoreBtn();
        Assert.Contains("Social: leaderboards shown", log.ToString());
        m.UpdateData();
        // Once UpdateData runs after the boards were opened, the hint is hidden.
        Assert.False(m.ScoreWarning.activeSelf);
        Application.LoadLevel("MainMenu");
        Assert.Contains("Social: achievement SW_Rank_10", log.ToString());
        Assert.DoesNotContain("SW_Rank_15", log.ToString());

        // Signed out: no hint, boards or achievements.
        Social.SignInWorks = false;
        PlayerPrefs.SetInt("ScoreWarning", 0);
        // Emptying the log leaves only the signed-out calls' output to check for "Social:".
        log.GetStringBuilder().Clear();
        m.UpdateData();
        m.RankButton();
        m.ScoreBtn();
        Application.LoadLevel("MainMenu");
        Assert.False(m.ScoreWarning.activeSelf);
        Assert.DoesNotContain("Social:", log.ToString());
        // While signed out, the hint flag stays at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreWarning"));
    }
}
