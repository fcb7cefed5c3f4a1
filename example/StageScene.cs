/*
 * Drives one full run from the menu's MainGUI. Loop wires the final-statistics window, registers
 * level "Stage1" with Stage as its builder, loads it through the menu and steps frames while
 * printing what it sees. Next it writes the stage's results directly, adds GameOver, waits out the
 * exit and final statistics, returns to the menu and sends the total to the daily board. Stage
 * stores the camera rig in the static rig that Loop's samples read, so the level must load first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The whole loop ("menu loop" on the command line): from the main menu into the stage "Stage1"
/// (the HUD, one wave of two fighters, the fog timeline), the stage ends with the player's results,
/// the game-over sequence and the final statistics run, "To main menu" goes back, and the menu
/// sends the new score to the daily board of the game server's stand-in.
/// </summary>
public static class StageScene
{
    public static void Loop(MainGUI menu)
    {
        GameObject window = EngineHost.Prefab("FinalStat");
        window.AddComponent<Canvas>();
        UI_Wnd_FinalStat w = window.AddComponent<UI_Wnd_FinalStat>();
        Wire(w);
        w.ProgressCountersTime = 1;
        w.FullStar = new Sprite { name = "FullStar" };
        // Rank is already set by Build, so Wire leaves it and fills only the panel's other unset
        // fields, such as NewRank, which is hidden next.
        Wire(menu.Rank_UI);
        menu.Rank_UI.NewRank.SetActive(false);
        EngineHost.RegisterPrefab("UI/MissionComplete", EngineHost.Prefab("MissionComplete"));
        EngineHost.RegisterPrefab("UI/NoMission", EngineHost.Prefab("NoMission"));
        EngineHost.RegisterScene("Stage1", 2, () => Stage(window));
        GameEnvironment.MenuActiveStage = GameEnvironment.DataBase.GetStageById("Stage1");

        Console.WriteLine("> play Stage1");
        menu.LoadLevelWithScreen(menu.LoadingScreenPref, "Stage1");
        Frames(2);
        // Eight samples about one second of stage time apart, spanning the fog points Stage sets
        // at 2, 4 and 5 seconds.
        for (int s = 0; s < 8; s++)
        {
            Console.WriteLine("stage " + (int)StageEnviroment.Time + " s: level '" + Application.loadedLevelName + "' fog " + RenderSettings.fogColor
                + " camera speed " + rig.Speed + " fighters " + UnityEngine.Object.FindObjectsOfType<NPCControl>().Length);
            Frames(1);
        }

        Console.WriteLine("> the stage ends: 1800 scores, 150 coins, 30 kills, 2 crystals, a box, won");
        StageEnviroment.Scores = 1800;
        StageEnviroment.Coins = 150;
        StageEnviroment.DestroyEnemy = 30;
        StageEnviroment.Crystals = 2;
        StageEnviroment.Specials.Add(new SpecialLoot { Mod = ModsType.Shield });
        StageEnviroment.Win = true;
        GameOver over = new GameObject("GameOver").AddComponent<GameOver>();
        over.HyperExitPrefab = EngineHost.Prefab("HyperExit");
        over.MovePrefab = EngineHost.Prefab("Move");
        Frames(3);
        Console.WriteLine("exit: hyper effect " + (bool)GameObject.Find("HyperExit(Clone)") + " ship hidden " + !ShipContol.Player.activeSelf + " move effect " + (bool)GameObject.Find("Move(Clone)"));
        Frames(2.5f);
        Console.WriteLine("exit: hyper effect gone " + !GameObject.Find("HyperExit(Clone)") + " move effect gone " + !GameObject.Find("Move(Clone)") + " level '" + Application.loadedLevelName + "'");
        // CameraSlider waits Delay plus ExitTime (6 by default) seconds of unscaled time before
        // UI_Wnd_FinalStat.Instantiate, so the 3 + 2.5 + 12 seconds stepped since GameOver was
        // added have to cover that wait.
        Frames(12);
        w = UI_Wnd_FinalStat.Instance;
        Console.WriteLine("final statistics: level '" + Application.loadedLevelName + "' " + (w.Win.activeSelf ? "win" : "lose") + " '" + w.Title.text
            + "' no. " + w.Nom.text + " scores " + w.Score.text + " coins " + w.Coins.text + " energy " + w.Energy.text + " crystals " + w.Cry.text
            + " boxes " + w.Box.text + " stars " + Array.FindAll(w.Progress, p => p.sprite).Length + " rank " + menu.Rank_UI.Rank.text + " missions " + string.Join(" ", Array.ConvertAll(w.MissionTab.Missions, m => m.Mission.Progress + "/" + m.Mission.Count)));

        Console.WriteLine("> To main menu");
        w.ToMainMenu();
        Frames(3);
        Console.WriteLine(MainMenuScene.Show(menu) + " energy " + GameEnvironment.Energy + " crystals " + GameEnvironment.Crystals + " shield mod " + GameEnvironment.DataBase.ModList[(int)ModsType.Shield].Enabled);
        Console.WriteLine("> Board " + GameEnvironment.Scores);
        // The persisted GameEnvironment.Scores is sent here, not the 1800 set on StageEnviroment
        // for this run.
        MainMenuScene.Board(GameEnvironment.Scores);
        Frames(1);
        Console.WriteLine(MainMenuScene.Show(menu));
    }

    static void Frames(float seconds)
    {
        // t grows by 0.1 each frame, so Frames(1) runs about ten 0.1-second frames; rounding in
        // the float sum can change the count by one.
        for (float t = 0; t < seconds; t += 0.1f) { EngineHost.RunFrame(0.1f); Thread.Sleep(5); }
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    // Fills the component's empty object fields (arrays with five) as its prefab would, with
    // placeholders two levels below it; the game's own components are filled in turn.
    public static T Wire<T>(T c) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // Static fields, fields already set and fields whose element type is neither
            // GameObject nor a Component (ints, strings, sprites) are skipped; && binds before ||.
            if (f.IsStatic || f.GetValue(c) != null || t != typeof(GameObject) && !t.IsSubclassOf(typeof(Component))) continue;
            Array items = Array.CreateInstance(t, f.FieldType.IsArray ? 5 : 1);
            for (int i = 0; i < items.Length; i++)
            {
                // Each item gets its own chain, for example item 0 of a field Title ends at
                // "Title0/Panel/Title".
                GameObject leaf = Child(Child(Child(c.transform, f.Name + i).transform, "Panel").transform, f.Name);
                object v = t == typeof(GameObject) ? leaf : leaf.GetComponent(t) ?? leaf.AddComponent(t);
                // The test is MainGUI's assembly; Text, Image and other engine types fail it and
                // are not recursed into.
                if (t.Assembly == typeof(MainGUI).Assembly && v is Component) Wire((Component)v);
                items.SetValue(v, i);
            }
            f.SetValue(c, f.FieldType.IsArray ? items : items.GetValue(0));
        }
        return c;
    }

    static SimpleMove rig;

    // The stage: HUD, ship, touch control, the camera rig moving on, the fog timeline and a wave.
    static void Stage(GameObject window)
    {
        GameObject hud = new GameObject("HUD");
        // The HUD is inactive while GameGUI is added and wired, so its Awake and OnEnable wait
        // until SetActive(true), after Revive is hidden.
        hud.SetActive(false);
        GameGUI g = Wire(hud.AddComponent<GameGUI>());
        g.FinalStat = window;
        g.Revive.gameObject.SetActive(false);
        hud.SetActive(true);
        new GameObject("Ship").AddComponent<ShipContol>();
        TapControl tap = new GameObject("Tap").AddComponent<TapControl>();
        tap.TouchAnim = tap.gameObject.AddComponent<Animator>();
        rig = new GameObject("Camera").AddComponent<SimpleMove>();
        rig.Speed = 8;
        // CameraSlider's OnEnable clears isRevive and isGameOver and sets Instance, and its Update
        // adds to StageEnviroment.Time until the stage is over.
        rig.gameObject.AddComponent<CameraSlider>();

        new GameObject("_uScript").AddComponent<uScript_MasterComponent>();
        FogControlDependsOnOwnerPosition fog = new GameObject("Fog").AddComponent<FogControlDependsOnOwnerPosition>();
        fog.StopTarget = rig.gameObject;
        // The fog colour points at 2 and 4 (red, blue), with StopCamera 5 and StopSpeed 2, fall
        // inside Loop's eight one-second samples.
        fog.changeFog1 = 2;
        fog.ChangeFog1Color = Color.red;
        fog.changeFog2 = 4;
        fog.ChangeFog2Color = Color.blue;
        fog.StopCamera = 5;
        fog.StopSpeed = 2;
        fog.time = 1;

        GameObject npc = EngineHost.Prefab("Fighter");
        npc.AddComponent<NPCControl>();
        EngineHost.RegisterPrefab("NPC/Fighter", npc);
        GameObject wing = EngineHost.Prefab("Wing");
        for (int i = 0; i < 2; i++)
            Child(Child(wing.transform, i.ToString()).transform, "Fighter");
        wing.AddComponent<hoMove>();
        Wing wg = wing.AddComponent<Wing>();
        wg.ParentTo = new List<GameObject>();
        wg.SpeedToFront = 40;
        wg.SpeedToAtack = 30;
        Respawn r = new GameObject("Respawn").AddComponent<Respawn>();
        r.WingList = new List<GameObject> { wing };
        r.PathToFront = new List<PathManager> { Path(100, 20) };
        r.AttackPath = new List<PathManager> { Path(0, -60) };
        r.MoveSpeedLine = new List<MoveSpeed>();
        r._MTarget = new List<hoMove>();
    }

    static PathManager Path(float from, float to)
    {
        // Two waypoints with no parent, on the z axis; for example Path(100, 20) gives (0, 0, 100)
        // then (0, 0, 20).
        PathManager p = new GameObject("Path").AddComponent<PathManager>();
        p.waypoints = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            p.waypoints[i] = new GameObject("Waypoint").transform;
            p.waypoints[i].position = new Vector3(0, 0, i == 0 ? from : to);
        }
        return p;
    }
}
