/*
 * Checks the in-stage HUD, the control picker, story dialogs, the force-touch and mini-mission
 * hints and the game-over sequence, each on objects built by hand. The constructor reloads the
 * game environment and clears the static singletons and flags the tests depend on. Add can create
 * an object inactive so that its fields are wired before its startup runs; Menu and Hud build that
 * way and are activated by the test. Tests then advance engine time with EngineHost.Run and
 * RunFrame and check the static flags, the created clones and the saved state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>HUD, control picker, story dialogs, tutorials, game over.</summary>
public class StageTests : Scene
{
    public StageTests()
    {
        GameEnvironment.Load();
        MainGUI.Instance = null;
        UI_Wnd_IAP.Instance = null;
        UI_Wnd_StageInfo.Instance = null;
        UI_ShowDialog.IsShow = false;
        GameOver.Wait = false;
        // Without touch pressure the force-touch tutor removes itself, so only the test that turns
        // it on sees the hint.
        Input.touchPressureSupported = false;
    }

    /// <summary>
    /// The active flag is set before the component is added, so an inactive object's enable
    /// handlers wait until the test activates it. A component of type T already on the object is
    /// reused instead of added.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// Looks up a tutorial entry by id; the result is null if the database has none.
    /// </summary>
    static TutorInfo Tut(string id) { return GameEnvironment.DataBase.Tutorials.Find(t => t.Id == id); }

    static T Prefab<T>(string name) where T : Component { return EngineHost.Prefab(name).AddComponent<T>(); }

    // The persistent menu, inactive: only its transform and camera are used.
    static MainGUI Menu()
    {
        // Kept inactive so its own startup never runs; tests use only its transform, as the parent
        // of hints and windows, and its camera.
        MainGUI m = Add<MainGUI>("MainGUI", null, false);
        m.UI2Camera = Add<Camera>("UI2Camera");
        MainGUI.Instance = m;
        UI_Wnd_IAP.Instance = Add<UI_Wnd_IAP>("IAP", null, false);
        return m;
    }

    static GameGUI Hud()
    {
        GameGUI g = Add<GameGUI>("HUD", null, false);
        g.ALisner = Add<AudioListener>("Listener", g.transform);
        g.UI_HP = Add<Image>("HP", g.transform);
        g.UI_HPShild = Add<Image>("Shield", g.transform);
        // Both bars start at 0, so a fill of 1 after the first frame shows the HUD's start
        // refilled them.
        g.UI_HP.fillAmount = g.UI_HPShild.fillAmount = 0;
        g.UI_Scores = Add<Text>("Scores", g.transform);
        g.UI_Coins = Add<Text>("Coins", g.transform);
        g.BoostButtons = Add<RectTransform>("Boost", g.transform);
        g.UICamera = Add<Camera>("UICamera", g.transform);
        g.pause = Prefab<Canvas>("Pause").gameObject;
        g.FinalStat = Prefab<Canvas>("FinalStat").gameObject;
        // The final-statistics window gets its parts wired, so that game over can show it.
        StageScene.Wire(g.FinalStat.AddComponent<UI_Wnd_FinalStat>());
        return g;
    }

    [Fact]
    public void Hud_StartsFreshDrivesButtonsAndEndsTheStage()
    {
        GameEnvironment.MenuActiveStage = GameEnvironment.DataBase.Stages[1];
        // Set in advance so the test can check that activating the HUD clears it.
        GameGUI.isPaused = true;
        Add<CameraSlider>("Camera");
        GameGUI g = Hud();
        Menu();
        g.gameObject.SetActive(true);
        Assert.True(g == GameGUI.Instance && !GameGUI.isPaused);
        Assert.Equal("2", StageEnviroment.Current.Number);
        EngineHost.RunFrame(0.1f);
        // With a menu present, the HUD's own audio listener is turned off.
        Assert.True(g.UI_HP.fillAmount == 1 && g.UI_HPShild.fillAmount == 1 && g.UI_Scores.text == "00000" && g.UI_Coins.text == "00000" && !g.ALisner.enabled);

        g.Pause();
        Assert.Same(g.UICamera, g.transform.Find("Pause(Clone)").GetComponent<Canvas>().worldCamera);

        // BtnStopUp clears ShipContol.ButtonDown but clears TapControl.isStoped only while the
        // game is paused; BtnUp clears both.
        g.BtnDown();
        Assert.True(ShipContol.ButtonDown);
        TapControl.isStoped = true;
        g.BtnStopUp();
        Assert.True(!ShipContol.ButtonDown && TapControl.isStoped);
        GameGUI.isPaused = true;
        g.BtnStopUp();
        Assert.False(TapControl.isStoped);
        TapControl.isStoped = true;
        g.BtnDown();
        g.BtnUp();
        Assert.False(ShipContol.ButtonDown || TapControl.isStoped);

        g.Menu();
        Assert.True(CameraSlider.isGameOver);

        // Without the menu the HUD keeps its listener; a level with no stage chosen is the database's.
        MainGUI.Instance = null;
        GameEnvironment.MenuActiveStage = null;
        // With no stage chosen, the stage follows the loaded level, so "Stage3" gives number "3".
        Application.LoadLevel("Stage3");
        g = Hud();
        g.gameObject.SetActive(true);
        EngineHost.RunFrame(0.1f);
        Assert.True(g.ALisner.enabled);
        Assert.Equal("3", StageEnviroment.Current.Number);
    }

    [Fact]
    public void ControlPicker_HoldsTheGameUntilPickedAndKeepsThePick()
    {
        // Runs once for each choice, touch first and relative second, with a new picker each time.
        foreach (bool touch in new[] { true, false })
        {
            SelectControlType picker = Add<SelectControlType>("Picker");
            Animator anim = picker.gameObject.AddComponent<Animator>();
            anim.SetBool("show", true);
            EngineHost.Run(1f);
            // Once shown, the picker holds the game: paused, with timeScale 0.
            Assert.True(GameGUI.isPaused && Time.timeScale == 0);
            if (touch) picker.Touch(); else picker.Relative();
            Assert.False(GameGUI.isPaused || anim.GetBool("show") || Time.timeScale != 1);
            EngineHost.Run(0.9f);
            // After the pick the picker still lives at 0.9 s and is gone by 1.1 s.
            Assert.True(picker);
            EngineHost.Run(0.2f);
            Assert.False(picker);
            GameEnvironment.Load();
            // The choice is saved: a fresh Load returns it, and a new ship takes it up.
            Assert.Equal(touch ? ShipControlType.Touch : ShipControlType.Relative, GameEnvironment.ControlType);
            Assert.Equal(GameEnvironment.ControlType, Add<ShipContol>("Ship").ControlType);
        }
    }

    static ShowDialog Dialog(string id, float delay, bool enabled = true)
    {
        ShowDialog d = Add<ShowDialog>(id);
        d.ReplicaId = id;
        d.DelayTimer = delay;
        // Passing false leaves the component disabled, as for a replica that waits for the one
        // before it.
        d.enabled = enabled;
        return d;
    }

    [Fact]
    public void StoryDialogs_ShowOnceAfterTheDelayAndChain()
    {
        UI_ShowDialog window = Prefab<UI_ShowDialog>("Replica");
        window.ReplicaText = Add<Text>("Incoming", window.transform);
        window.Incoming = window.ReplicaText.gameObject;
        // Dialogs load their window from this path.
        EngineHost.RegisterPrefab("Dialogs/Replica", window.gameObject);
        ShowDialog first = Dialog("Intro1", 2);
        first.NoIncoming = true;
        first.NextReplic = Dialog("Intro2", 1, false);
        first.NextReplic.DelGameObject = true;
        EngineHost.Run(2f);
        // With a 2 s delay, nothing shows at 2.0 s, but the window is up by 2.2 s.
        Assert.False(UI_ShowDialog.IsShow);
        EngineHost.Run(0.2f);
        UI_ShowDialog shown = Object.FindObjectOfType<UI_ShowDialog>();
        Assert.True(UI_ShowDialog.IsShow && shown.NoIncoming && !shown.NoStartTime);
        Assert.StartsWith("Pilot, the convoy", shown.ReplicaText.text);
        // Showing a replica clears its Show flag, and that is what keeps it from showing again.
        Assert.False(GameEnvironment.GetDialogReplica("Intro1").Show);
        shown.Close();
        EngineHost.Run(0.2f);
        // Closing destroys the dialog component but keeps its object.
        Assert.True(!first && first.gameObject && !UI_ShowDialog.IsShow);
        EngineHost.Run(1.2f);
        Assert.True(UI_ShowDialog.IsShow);
        // The chained replica shows about 1 s later; its DelGameObject removes its object along
        // with it.
        Assert.False(first.NextReplic.gameObject);

        // Never again, also after a new start; a replica turned off or unknown shows nothing.
        GameEnvironment.Save();
        GameEnvironment.Load();
        GameEnvironment.GetDialogReplica("Boss1").DontShow = true;
        Object.FindObjectOfType<UI_ShowDialog>().Close();
        ShowDialog[] again = { Dialog("Intro1", 0), Dialog("Boss1", 0), Dialog("None", 0) };
        EngineHost.Run(0.2f);
        // After a save and reload, the seen Intro1, the switched-off Boss1 and the unknown "None"
        // each remove themselves without showing a window.
        Assert.False(UI_ShowDialog.IsShow || again[0] || again[1] || again[2]);
    }

    static ForceTouchTutor ForceTutor()
    {
        ForceTouchTutor t = Add<ForceTouchTutor>("ForceTutor");
        t.Id = "ForceTouch";
        t.StartTime = 1;
        t.Pref = Prefab<UI_ClickTutorial>("Hint").gameObject;
        return t;
    }

    [Fact]
    public void ForceTouchHint_WaitsForSlideTimeAndWindows()
    {
        MainGUI m = Menu();
        ForceTouchTutor tutor = ForceTutor();
        EngineHost.RunFrame(0.1f);
        // Without touch pressure support, the tutor's object is gone after one frame.
        Assert.False(tutor.gameObject);

        Input.touchPressureSupported = true;
        tutor = ForceTutor();
        UI_Wnd_Lab lab = Add<UI_Wnd_Lab>("Lab");
        EngineHost.Run(2f);
        Tut("MainMenuSlideStage").Done = 1;
        EngineHost.Run(0.5f);
        GameEnvironment.GameTime = 1800;
        EngineHost.Run(1f);
        // With the slide tutorial done, GameTime at 1800 and the Lab window open, the tutor still
        // waits.
        Assert.True(tutor);
        Object.Destroy(lab.gameObject);
        EngineHost.Run(0.2f);
        UI_ClickTutorial hint = m.transform.Find("Hint(Clone)").GetComponent<UI_ClickTutorial>();
        // Once Lab is gone, the hint appears under the menu, points back at the tutor's object,
        // and the tutor component is removed.
        Assert.True(hint.Parent == tutor.gameObject && !tutor);
        // Tapped, the hint goes and does not come back on the next start.
        hint.Click();
        GameEnvironment.Load();
        tutor = ForceTutor();
        EngineHost.RunFrame(0.1f);
        // After the hint is clicked and the game reloaded, a new tutor removes itself and the hint
        // is gone.
        Assert.False(tutor.gameObject || hint);
    }

    [Fact]
    public void MiniMissionHint_PlacedThroughBothCamerasInItsStage()
    {
        MainGUI m = Menu();
        m.UI2Camera.transform.position = new Vector3(10, 0, 0);
        m.UI2Camera.transform.rotation = Quaternion.Euler(0, 90, 0);
        Canvas canvas = Add<Canvas>("StageCanvas");
        canvas.worldCamera = Add<Camera>("StageCamera");
        GameObject hideCam = new GameObject("HideCam");
        UI_ClickTutorial hint = Prefab<UI_ClickTutorial>("MMHint");
        hint.Pos = new GameObject("Pos").transform;
        hint.Pos.SetParent(hint.transform);
        GameObject btn = new GameObject("Btn");
        btn.transform.position = new Vector3(1, 2, 10);
        System.Func<string, MiniMTutor> tutor = stage =>
        {
            MiniMTutor t = Add<MiniMTutor>("MM", canvas.transform);
            t.Id = "MiniMission";
            t.StageID = stage;
            t.Pref = hint.gameObject;
            t.Btn = btn;
            t.HideCam = hideCam;
            t.StartTime = 1;
            return t;
        };
        StageEnviroment.Current = null;
        // With no current stage, a tutor with an empty stage id removes itself.
        MiniMTutor none = tutor(string.Empty);
        EngineHost.RunFrame(0.1f);
        StageEnviroment.Current = GameEnvironment.DataBase.Stages[0];
        MiniMTutor other = tutor("Stage2");
        MiniMTutor mm = tutor("Stage1");
        UI_Pnl_win win = Add<UI_Pnl_win>("Win");
        EngineHost.Run(1.5f);
        // Stage2's tutor goes because the current stage is Stage1; Stage1's tutor waits while the
        // Win panel is active and keeps hideCam on.
        Assert.True(!none && !other && hideCam.activeSelf && mm);
        win.gameObject.SetActive(false);
        EngineHost.RunFrame(0.1f);
        Assert.False(hideCam.activeSelf || mm);
        UI_ClickTutorial shown = m.transform.Find("MMHint(Clone)").GetComponent<UI_ClickTutorial>();
        Assert.True(shown.TutOnStageInfo && shown.Parent == btn);
        // StageCamera sits at the origin, so the button's offset from it is (1,2,10). Taken as an
        // offset from UI2Camera, the 90° turn about y makes it (10,2,-1), and UI2Camera's position
        // (10,0,0) brings it to (20,2,-1).
        Assert.True(Vector3.Distance(new Vector3(20, 2, -1), shown.Pos.position) < 1e-3f);
        Assert.Equal(1, Tut("MiniMission").Done);
        MiniMTutor done = tutor(string.Empty);
        EngineHost.RunFrame(0.1f);
        Assert.False(done);
    }

    int tapTicks;
    /// <summary>
    /// Counts frames for as long as the coroutine runs; an unchanged count shows that game over
    /// stopped TapControl's coroutines.
    /// </summary>
    IEnumerator Tap() { while (true) { tapTicks++; yield return null; } }

    [Fact]
    public void GameOver_WaitsThenPlaysTheShipsExitBeforeTheFinalStatistics()
    {
        GameObject shipPrefab = EngineHost.Prefab("Ship1");
        shipPrefab.AddComponent<ShipContol>();
        EngineHost.RegisterPrefab("Ships/Ship1", shipPrefab);
        GameEnvironment.MenuActiveStage = GameEnvironment.DataBase.Stages[0];
        GameGUI g = Hud();
        g.gameObject.SetActive(true);
        TapControl tap = Add<TapControl>("Tap");
        tap.TouchAnim = tap.gameObject.AddComponent<Animator>();
        tap.TouchAnim.SetBool("show", true);
        tap.StartCoroutine(Tap());
        Add<CameraSlider>("Camera");
        ShipContol ship = Add<ShipContol>("Ship");
        ship.transform.position = new Vector3(0, 0, 5);
        ship.transform.rotation = Quaternion.Euler(0, 0, 30);
        Turret turret = Add<Turret>("Turret", ship.transform);
        GameOver over = Add<GameOver>("GameOver");
        over.HyperExitPrefab = EngineHost.Prefab("Hyper");
        over.MovePrefab = EngineHost.Prefab("Move");
        UI_ShowDialog.IsShow = CameraSlider.isRevive = GameOver.Wait = CameraSlider.isGameOver = true;
        Time.timeScale = 0.5f;
        // Each of the three blockers is released only after 0.3 s during which boosts and turret
        // must still be active, so the ship's exit starts only once none is set.
        foreach (System.Action release in new System.Action[] { () => UI_ShowDialog.IsShow = false, () => CameraSlider.isRevive = false, () => GameOver.Wait = false })
        {
            EngineHost.Run(0.3f);
            Assert.True(g.BoostButtons.gameObject.activeSelf && turret.enabled);
            release();
        }
        EngineHost.RunFrame(0.1f);
        int ticks = tapTicks;
        EngineHost.RunFrame(0.1f);
        Assert.Equal(ticks, tapTicks);
        Assert.False(g.BoostButtons.gameObject.activeSelf || tap.TouchAnim.GetBool("show") || turret.enabled);
        Assert.True(Time.timeScale == 1 && ship.ControlType == ShipControlType.Non && CameraSlider.isGameOver);
        // The ship's 30° roll is reset, control is set to Non and timeScale goes from 0.5 back to
        // 1.
        Assert.True(ship.transform.localRotation == Quaternion.identity);

        EngineHost.Run(2f);
        GameObject hyper = GameObject.Find("Hyper(Clone)"), move = GameObject.Find("Move(Clone)");
        Assert.True(hyper && move && !ship.gameObject.activeSelf);
        // The move effect starts where the ship was.
        Assert.Equal(new Vector3(0, 0, 5), move.transform.position);
        EngineHost.Run(2.1f);
        Assert.False(hyper);
        EngineHost.Run(0.4f);
        // By 4.5 s the move effect has passed z 10 with x unchanged, and by 5.1 s it is gone.
        Assert.True(move.transform.position.z > 10 && move.transform.position.x == 0);
        EngineHost.Run(0.6f);
        Assert.False(move);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        EngineHost.Run(1.2f);
        // No level loads until 1.2 s later, when EmptyScene comes up with the final-statistics
        // window.
        Assert.True(Application.loadedLevelName == "EmptyScene" && UI_Wnd_FinalStat.Instance);
    }
}
