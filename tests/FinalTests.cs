/*
 * Plays a stage's end through the main menu, the stage's HUD and the final statistics window, then
 * checks what the window shows and what reaches the saved GameEnvironment. EndStage registers the
 * prefabs and scenes, builds the menu and loads "Stage1". It then lets the caller set the stage's
 * results, ends the game and runs the window for some seconds. The tests then press the window's
 * buttons and check the loaded level, the HUD, energy, loot, missions and rank. Two further tests
 * call StageInfoData's mission progress and the ad checks directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The final statistics (UI_Wnd_FinalStat), brought up when a stage ends.</summary>
public class FinalTests : Scene, IDisposable
{
    /// <summary>
    /// Statics from earlier tests are reset: the saved environment is loaded again, and the menu
    /// instance, the tech panel's all-win flag and sign-in are cleared.
    /// </summary>
    public FinalTests()
    {
        GameEnvironment.Load();
        MainGUI.Instance = null;
        UI_TechPanel.AllWin = false;
        Social.SignInWorks = false;
    }

    public void Dispose()
    {
        // Removes the leaderboard handler from the static event so it cannot stay subscribed into
        // later tests.
        LDController.onAddPrizeLDToPlayer -= UI_Win_LeaderBoard.onAddPrizeLDToPlayer;
    }

    static T Wired<T>(GameObject go) where T : Component
    {
        // Added while inactive, the component waits to start until StageScene.Wire has filled its
        // fields; activating it then starts it.
        go.SetActive(false);
        T c = go.AddComponent<T>();
        StageScene.Wire(c);
        go.SetActive(true);
        return c;
    }

    MainGUI menu;
    UI_Wnd_FinalStat w;

    // The menu, then the stage "Stage1" with its HUD, ended with these gains; the final
    // statistics come up and run for the given seconds.
    void EndStage(Action gains, float seconds = 12)
    {
        GameObject ship = EngineHost.Prefab("Ship");
        ship.AddComponent<ShipContol>().MainPic = new Sprite { name = "Ship1" };
        EngineHost.RegisterPrefab("Ships/Ship1", ship);
        EngineHost.RegisterPrefab("UI/MissionComplete", EngineHost.Prefab("Complete"));
        EngineHost.RegisterPrefab("UI/NoMission", EngineHost.Prefab("NoMission"));
        GameObject window = EngineHost.Prefab("FinalStat");
        window.AddComponent<Canvas>();
        w = window.AddComponent<UI_Wnd_FinalStat>();
        StageScene.Wire(w);
        w.FullStar = new Sprite { name = "Star" };
        // Shorter counting and progress bar times keep the window's animations within the run
        // times used here.
        w.ProgressCountersTime = w.ProgressBarTimeShow = w.ProgressBarSpeedDown = 0.5f;
        EngineHost.RegisterScene("MainMenu", 0, null);
        EngineHost.RegisterScene("hungar", 1, () => new GameObject("Hangar").AddComponent<UI_Hungar>());
        // Stage1's level brings up the HUD, which holds the final statistics window, and a camera
        // slider whose exit time is 0.
        EngineHost.RegisterScene("Stage1", 2, () => {
            GameGUI hud = Wired<GameGUI>(new GameObject("HUD"));
            hud.FinalStat = window;
            new GameObject("Camera").AddComponent<CameraSlider>().ExitTime = 0;
        });
        EngineHost.RegisterScene("Stage1Hard", 3, null);
        menu = Wired<MainGUI>(new GameObject("MainGUI"));
        // The shop and the new-rank mark start hidden, so later checks can see them shown.
        menu.IAP_Shop.gameObject.SetActive(false);
        menu.Rank_UI.NewRank.SetActive(false);
        menu.MainMenu.worldCamera = menu.UI2Camera;
        EngineHost.RunFrame(0.1f);
        Application.LoadLevel("Stage1");
        EngineHost.RunFrame(0.1f);
        gains();
        // Ends the game; the run that follows gives the window its time to count up.
        CameraSlider.Instance.GameOver(0);
        EngineHost.Run(seconds);
        // The window in use is taken from its Instance after the run.
        w = UI_Wnd_FinalStat.Instance;
    }

    /// <summary>
    /// A counter's text counts as shown when its grandparent object is active.
    /// </summary>
    static bool Shown(Text t) { return t.transform.parent.parent.gameObject.activeSelf; }

    [Fact]
    public void FinalStat_CountsUpShowsAndReturnsToTheMenu()
    {
        GameEnvironment.Coins = 100;
        GameEnvironment.Scores = 1000;
        GameEnvironment.Energy = 10;
        GameEnvironment.Stars = 4;
        // Last results of 2000 scores and 50 coins set the arrows: 1500 is lower, 120 higher.
        GameEnvironment.SaveInt("Stage1Easy_LastScore", 2000);
        GameEnvironment.SaveInt("Stage1Easy_LastCoins", 50);
        EndStage(() => {
            StageEnviroment.Scores = 1500;
            StageEnviroment.Coins = 120;
            StageEnviroment.DestroyEnemy = 30;
            StageEnviroment.Crystals = 2;
            StageEnviroment.Win = true;
            StageEnviroment.Specials.Add(new SpecialLoot { Core = CoreType.Red });
        });
        // After the game is over, the level changes to EmptyScene; the HUD stays and the camera
        // slider is gone.
        Assert.Equal("EmptyScene", Application.loadedLevelName);
        Assert.True(GameGUI.Instance && !CameraSlider.Instance && !RenderSettings.fog);
        Assert.Equal("Ship1", w.ShipPic.sprite.name);
        Assert.Equal(new[] { "1500", "120", "05", "Convoy", "1", "02", "01" }, new[] { w.Score.text, w.Coins.text, w.Energy.text, w.Title.text, w.Nom.text, w.Cry.text, w.Box.text });
        Assert.True(w.ScoreDown.activeSelf && !w.ScoreUp.activeSelf && w.CoinsUp.activeSelf && !w.CoinsDown.activeSelf);
        Assert.True(w.Win.activeSelf && !w.Lose.activeSelf && Shown(w.Cry) && Shown(w.Box) && !Shown(w.Nrg));
        Assert.Equal(1500, GameEnvironment.LoadInt("Stage1Easy_LastScore"));
        // The gains are added to the saved totals: 1000 + 1500 scores, 100 + 120 coins, and 30
        // kills.
        Assert.True(GameEnvironment.Scores == 2500 && GameEnvironment.Coins == 220 && GameEnvironment.KillCount == 30);
        // The kills mission completed: its row gives way to the blank mark, a new rank is shown.
        ChallengeMission kills = w.MissionTab.Missions[0];
        Assert.False(kills.Progress.transform.parent.parent.gameObject.activeSelf);
        Assert.True(kills.transform.Find("NoMission(Clone)") && menu.Rank_UI.NewRank.activeSelf);
        Assert.Equal("1", menu.Rank_UI.Rank.text);
        // The first star slot gets a sprite other than the full star, and the second gets none.
        Assert.True(w.Progress[0].sprite && w.Progress[0].sprite != w.FullStar && !w.Progress[1].sprite);
        // The scores mission (one run) went back to 0, the coins one stays filled to its share.
        Assert.True(w.MissionTab.Missions[1].Progress.fillAmount == 0 && w.MissionTab.Missions[2].Progress.fillAmount == 0.24f);

        w.ToMainMenu();
        // A second press must not load or add anything twice.
        w.ToMainMenu();
        EngineHost.Run(2);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(!GameGUI.Instance && StageEnviroment.Current == null && menu.MainMenu.gameObject.activeSelf);
        Assert.True(GameEnvironment.Scores == 2500 && GameEnvironment.Coins == 220 && GameEnvironment.Crystals == 2);
        // Stars go from 4 to 5, and the red core lands in CoreList[2].
        Assert.True(GameEnvironment.Stars == 5 && GameEnvironment.Rank == 1 && GameEnvironment.DataBase.CoreList[2].Count == 1);
        GameEnvironment.Load();
        // After a reload, the missions of stage 0 are not done until its Easy missions are loaded.
        Assert.True(GameEnvironment.DataBase.Stages[0].Missions[0].Done == false && GameEnvironment.Rank == 1);
        GameEnvironment.DataBase.Stages[0].LoadMissions(ChallengeTabType.Easy);
        // The kills mission done, the scores mission's short run not kept for the next one.
        Assert.True(GameEnvironment.DataBase.Stages[0].Missions[0].Done && GameEnvironment.DataBase.Stages[0].MissionsProgress() == 1);
        Assert.Equal(0, GameEnvironment.DataBase.Stages[0].Missions[1].Progress);
    }

    [Fact]
    public void Loot_ModsNewOrOwnedCoresAndGrantedOnes()
    {
        // Magnet is already owned before the stage.
        GameEnvironment.DataBase.ModList[(int)ModsType.Magnet].Enabled = true;
        EndStage(() => {
            StageEnviroment.Lose = true;
            StageEnviroment.Energy = 3;
            StageEnviroment.Specials.AddRange(new[] {
                new SpecialLoot { Mod = ModsType.Shield, Core = CoreType.Green },
                new SpecialLoot { Mod = ModsType.Magnet, Core = CoreType.Yellow },
                new SpecialLoot { Core = CoreType.Yellow },
                new SpecialLoot { ok = true, Mod = ModsType.DoubleGun, Core = CoreType.Red },
            });
        }, 1);
        Assert.True(w.Lose.activeSelf && !w.Win.activeSelf && Shown(w.Nrg) && !Shown(w.Cry));
        w.ToMainMenu();
        EngineHost.Run(2);
        CoreLoot[] cores = GameEnvironment.DataBase.CoreList;
        Modificator[] mods = GameEnvironment.DataBase.ModList;
        // Two cores are expected in CoreList[1] and none in the other slots.
        Assert.Equal(new[] { 0, 2, 0 }, new[] { cores[0].Count, cores[1].Count, cores[2].Count });
        // The new Shield mod is enabled, while the DoubleGun loot marked ok enables nothing.
        Assert.True(mods[(int)ModsType.Shield].Enabled && !mods[(int)ModsType.DoubleGun].Enabled && GameEnvironment.HasNewMods());
        Assert.Equal(33, GameEnvironment.Energy);
    }

    [Fact]
    public void Replay_NeedsEnergyThenLoadsTheDifficultysLevel_HangarHidesTheHud()
    {
        GameEnvironment.DataBase.Stages[0].type = ChallengeTabType.Hard;
        GameEnvironment.DataBase.Stages[0].HardLevel = "Stage1Hard";
        GameEnvironment.Energy = 4;
        EndStage(() => StageEnviroment.Scores = 100, 1);
        // With 4 energy the replay does not start: the shop opens with the energy-low source, the
        // splash turns red and energy stays 4.
        w.StartStage();
        Assert.True(menu.IAP_Shop.CoinShop.activeSelf && menu.IAP_Shop.Source == CrystalShopOpen.FinalEnergyLow);
        Assert.True(w.Splash.Splash.gameObject.activeSelf && w.Splash.Splash.color == Color.red);
        Assert.Equal(4, GameEnvironment.Energy);

        w.ToHungar();
        EngineHost.Run(2);
        // In the hangar the HUD is kept but hidden.
        Assert.True(Application.loadedLevelName == "hungar" && UI_Hungar.Instance && !GameGUI.Instance.gameObject.activeSelf);
        // The hangar left for another level: the HUD and the final statistics show again.
        Application.LoadLevel("EmptyScene");
        EngineHost.RunFrame(0.1f);
        Assert.True(GameGUI.Instance.gameObject.activeSelf && w.isActiveAndEnabled);
        // Shown again, it keeps the stage's results; a close after the replay is too late.
        Assert.Equal(100, GameEnvironment.LoadInt("Stage1Hard_LastScore"));
        GameEnvironment.Energy = 7;
        // With 7 energy the replay starts and takes 5, leaving 2; the ToMainMenu after it does not
        // stop the hard level from loading.
        w.StartStage();
        w.ToMainMenu();
        EngineHost.Run(3);
        Assert.Equal("Stage1Hard", Application.loadedLevelName);
        Assert.True(GameEnvironment.Energy == 2 && !GameGUI.Instance);
    }

    [Fact]
    public void Missions_ProgressInOneRunOrInAllRunsAndPerDifficulty()
    {
        StageInfoData s = GameEnvironment.DataBase.Stages[1];
        // Progress is kept per difficulty; the three runs below are Easy.
        s.LoadMissions(ChallengeTabType.Easy);
        for (int run = 1; run <= 3; run++)
        {
            // Each run starts from reset stage results; runs 1 and 3 are won, run 2 is lost.
            StageEnviroment.Reset();
            StageEnviroment.Scores = 2000 * run;
            StageEnviroment.Win = run != 2;
            s.UpdateMissionProgress();
            s.Fix();
        }
        // Scores: 2000, then 4000 in one run; wins: 2 of 3 so far.
        Assert.True(s.Missions[1].Done && !s.Missions[3].Done && s.Missions[3].Progress == 2 && s.MissionsProgress() == 1);
        s.LoadMissions(ChallengeTabType.Medium);
        // Medium keeps its own progress, starting at 0; returning to Easy finds its 2 wins again.
        Assert.True(s.MissionsProgress() == 0 && s.Missions[3].Progress == 0);
        s.LoadMissions(ChallengeTabType.Easy);
        Assert.Equal(2, s.Missions[3].Progress);
        Assert.Equal(1, GameEnvironment.CalcRankProgress(0));
    }

    [Fact]
    public void Ads_RateUsOnceAfterThreeWins_VideoEveryThirdCheck_SaleBannerAfterALoss()
    {
        string shown = "";
        Action rate = () => shown += "rate ", video = () => shown += "video ", baner = () => shown += "baner ";
        AdsFinalCheck.onRateUsToShow += rate;
        AdsFinalCheck.onAdsToShow += video;
        AdsFinalCheck.onHHBanerToShow += baner;
        // The sale timer is set one day after now.
        GameEnvironment.SaleTimer = DateTime.Now.AddDays(1).Ticks;
        foreach (bool win in new[] { true, true, true, true, false, false })
        {
            // Each pass reports one stage end, won or lost, then runs the ad check.
            AdsController.finalCheckNoneAction(win);
            AdsFinalCheck.ShowAds();
        }
        AdsFinalCheck.onRateUsToShow -= rate;
        AdsFinalCheck.onAdsToShow -= video;
        AdsFinalCheck.onHHBanerToShow -= baner;
        // Over the six checks the rating request, the sale banner and one video come up, in that
        // order.
        Assert.Equal("rate baner video ", shown);
    }
}
