using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BehavioursTests : Scene
{
    /// <summary>
    /// Everyplay and EverplayS keep static state, so each test starts with recording unsupported
    /// and stopped, no metadata and no thumbnail.
    /// </summary>
    public BehavioursTests()
    {
        Everyplay.Supported = false;
        Everyplay.StopRecording();
        Everyplay.Metadata.Clear();
        EverplayS.is_record_enable = EverplayS.is_thumb_load = EverplayS.is_window_evp_close = false;
        EverplayS.previousThumbnail = null;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Vectors count as equal within a distance of 0.001; the message shows both.
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
    }

    [Fact]
    public void RecordingIsControlledSharedAndThumbnailedAfterTheRandomDelay()
    {
        Everyplay.Supported = true;
        EverplayS s = new GameObject("rec").AddComponent<EverplayS>();
        // The first frame picks the random thumbnail delay, expected to be from 10 to 29 seconds.
        EngineHost.RunFrame(0.25f);
        Assert.InRange(EverplayS.rand_screen_val, 10, 29);
        EverplayS.startRecord();
        Assert.True(Everyplay.IsRecording && EverplayS.is_record_enable);
        EverplayS.pauseRecord();
        Assert.True(Everyplay.IsPaused);
        EverplayS.resumeRecord();
        Assert.False(Everyplay.IsPaused);
        EverplayS.setMeta();
        Assert.True(Everyplay.Metadata.ContainsKey("date"));
        EverplayS.showRecordWindow();
        Assert.True(EverplayS.is_window_evp_close);
        // Turned off and back on, so the thumbnail below can still be taken.
        EverplayS.changeAutoScreenShot(false);
        Assert.False(EverplayS.is_auto_screenshot);
        EverplayS.changeAutoScreenShot(true);

        s.startRandScreenShot();
        // Half a second short of the delay there is no thumbnail yet; one more second passes it.
        EngineHost.Run(EverplayS.rand_screen_val - 0.5f, 0.25f);
        Assert.False(EverplayS.is_thumb_load);
        EngineHost.Run(1f, 0.25f);
        Assert.True(EverplayS.is_thumb_load);
        // The thumbnail is a capture of the whole screen width.
        Assert.Equal(Screen.width, EverplayS.previousThumbnail.width);
        EverplayS.stopRecord();
        Assert.False(Everyplay.IsRecording || EverplayS.is_record_enable);
    }

    [Fact]
    public void NoThumbnailWithoutRecordingWhenStoppedOrWhilePaused()
    {
        EverplayS s = new GameObject("rec").AddComponent<EverplayS>();
        EngineHost.RunFrame(0.25f);
        EverplayS.startRecord();
        EverplayS.setMeta();
        EverplayS.showRecordWindow();
        s.startRandScreenShot();
        // Unsupported: the request is remembered in is_record_enable, but nothing records, no
        // window opens and no metadata or thumbnail is made, even after 31 seconds, more than the
        // longest delay.
        EngineHost.Run(31f, 0.25f);
        Assert.True(EverplayS.is_record_enable);
        Assert.False(Everyplay.IsRecording || EverplayS.is_window_evp_close || EverplayS.is_thumb_load);
        Assert.Empty(Everyplay.Metadata);

        Everyplay.Supported = true;
        EverplayS.startRecord();
        s.startRandScreenShot();
        // Stopping right after starting cancels the pending thumbnail.
        s.stoptRandScreenShot();
        EngineHost.Run(31f, 0.25f);
        Assert.False(EverplayS.is_thumb_load);
        // With the time scale at 0 the delay does not run down; back at 1 it finishes within the
        // next 31 seconds.
        Time.timeScale = 0f;
        s.startRandScreenShot();
        EngineHost.Run(31f, 0.25f);
        Assert.False(EverplayS.is_thumb_load);
        Time.timeScale = 1f;
        EngineHost.Run(31f, 0.25f);
        Assert.True(EverplayS.is_thumb_load);
    }

    [Fact]
    public void FpsOverlayShowsRateMinMaxAndAverageOfTheSamples()
    {
        GameObject go = new GameObject("fps");
        go.AddComponent<GUIText>();
        go.AddComponent<FPSCounter>();
        EngineHost.RunFrame(0.125f);
        // Before any sample the text shows zeros and a starting minimum of 999.
        Assert.Equal("fps2: 0,  average fps:  0 min fps:  999 max fps: 0", EngineHost.Labels.Single().text);
        EngineHost.Run(0.5f, 0.125f);
        EngineHost.Run(0.5f, 0.0625f);
        // Half a second at 8 frames a second and then half a second at 16: the current rate is 16,
        // the average of the two 12, and the minimum and maximum 8 and 16.
        Assert.Equal("fps2: 16,  average fps:  12 min fps:  8 max fps: 16", EngineHost.Labels.Single().text);
        // The label sits 60 pixels below the top of the screen.
        Assert.Equal(Screen.height - 60, EngineHost.Labels[0].position.y);
    }

    static FOVGizmo Gizmo(float height, float groundSize)
    {
        GameObject go = new GameObject("cam");
        // The camera points straight down from the given height over a box collider at the origin,
        // groundSize wide and 1 thick.
        go.transform.position = new Vector3(0, height, 0);
        go.transform.rotation = Quaternion.Euler(90, 0, 0);
        FOVGizmo g = go.AddComponent<FOVGizmo>();
        g.cam = go.AddComponent<Camera>();
        new GameObject("ground").AddComponent<BoxCollider>().size = new Vector3(groundSize, 1, groundSize);
        EngineHost.RunFrame(0.1f);
        return g;
    }

    [Fact]
    public void FovGizmoOutlinesWhereTheViewMeetsTheGround()
    {
        FOVGizmo g = Gizmo(10, 100);
        // The box's top is at 0.5, so the ground lies 9.5 below the camera; the half angles of
        // 22.5 and 30 degrees give the corner offsets along x and z.
        float x = 9.5f * Mathf.Tan(22.5f * Mathf.Deg2Rad), z = 9.5f * Mathf.Tan(30 * Mathf.Deg2Rad) / Mathf.Cos(22.5f * Mathf.Deg2Rad);
        Vector3[] c = { new Vector3(x, 0.55f, 0.2f - z), new Vector3(-x, 0.55f, 0.2f - z), new Vector3(-x, 0.55f, z - 0.4f), new Vector3(x, 0.55f, z - 0.4f) };
        // Four yellow lines join the corners in order and close back to the first.
        Assert.Equal(4, EngineHost.GizmoLines.Count);
        for (int i = 0; i < 4; i++)
        {
            Near(c[i], EngineHost.GizmoLines[i].from);
            Near(c[(i + 1) % 4], EngineHost.GizmoLines[i].to);
            Assert.Equal(Color.yellow, EngineHost.GizmoLines[i].color);
        }
        // Drawing leaves the camera's rotation as it was.
        Assert.True(g.transform.rotation == Quaternion.Euler(90, 0, 0));
    }

    [Fact]
    public void FovGizmoDrawsNothingUnlessAllFourRaysHitWithin150()
    {
        // At a height of 200 the rays hit beyond 150, and over a ground 2 wide they miss it;
        // either way no line is drawn.
        Gizmo(200, 1000);
        Assert.Empty(EngineHost.GizmoLines);
        // Reset clears the first setup's objects and lines before the second.
        EngineHost.Reset();
        Gizmo(10, 2);
        Assert.Empty(EngineHost.GizmoLines);
    }

    [Fact]
    public void LayerTogglesShowAndHideLocatorsAndThePath()
    {
        GameObject rm = new GameObject("Respawn Manager");
        GameObject[] l = new GameObject[3];
        // Locators are found by their names under the object named Respawn Manager.
        for (int i = 0; i < 3; i++) { l[i] = new GameObject("_SpawnLocators_" + i); l[i].transform.SetParent(rm.transform); }
        GameObject folder = new GameObject("folder"), inFolder = new GameObject("wp"), path = new GameObject("path");
        folder.transform.SetParent(rm.transform);
        inFolder.transform.SetParent(folder.transform);
        path.transform.SetParent(rm.transform);
        l[1].SetActive(false);
        LayerControl lc = rm.AddComponent<LayerControl>();
        // The first frame shows every locator, even one that was set inactive.
        EngineHost.RunFrame(0.1f);
        Assert.True(l[1].activeSelf);
        lc.Layer1 = false;
        EngineHost.RunFrame(0.1f);
        // Layer1 toggles _SpawnLocators_1 only.
        Assert.Equal(new[] { true, false, true }, l.Select(o => o.activeSelf));
        lc.Layer1 = true;
        lc.HidePath = true;
        EngineHost.RunFrame(0.1f);
        // HidePath hides the locators and the path but not the manager, the folder or the folder's
        // child.
        Assert.DoesNotContain(l.Append(path), o => o.activeSelf);
        Assert.True(rm.activeSelf && folder.activeSelf && inFolder.activeSelf);
        lc.HidePath = false;
        EngineHost.RunFrame(0.1f);
        Assert.All(l.Append(path), o => Assert.True(o.activeSelf));

        // A missing locator is looked up again without undoing the hidden path; its toggle
        // waits until it is found.
        Object.DestroyImmediate(l[2]);
        lc.HidePath = true;
        lc.Layer2 = false;
        EngineHost.RunFrame(0.1f);
        EngineHost.RunFrame(0.1f);
        Assert.False(path.activeSelf || l[0].activeSelf);
        GameObject late = new GameObject("_SpawnLocators_2");
        // The next frame finds the new locator by its name and hides it.
        EngineHost.RunFrame(0.1f);
        Assert.False(late.activeSelf);
    }

    [Fact]
    public void KeyClicksTheButtonOnceWhenItGoesDown()
    {
        GameObject go = new GameObject("fire");
        int clicks = 0;
        go.AddComponent<Button>().onClick.AddListener(() => clicks++);
        go.AddComponent<MobileButton>().Key = KeyCode.Space;
        // The key held over two frames clicks only on the frame it goes down; holding A instead
        // adds no click.
        EngineHost.HoldKey(KeyCode.Space);
        EngineHost.RunFrame(0.1f);
        EngineHost.RunFrame(0.1f);
        EngineHost.HoldKey(KeyCode.A);
        EngineHost.RunFrame(0.1f);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void MobileButtonWithoutButtonGoesAndIPhoneOnlyHides()
    {
        MobileButton lone = new GameObject("lone").AddComponent<MobileButton>();
        GameObject go = new GameObject("ios");
        int clicks = 0;
        go.AddComponent<Button>().onClick.AddListener(() => clicks++);
        MobileButton m = go.AddComponent<MobileButton>();
        m.Key = KeyCode.Space;
        m.IPhoneOnly = true;
        EngineHost.RunFrame(0.1f);
        EngineHost.HoldKey(KeyCode.Space);
        EngineHost.RunFrame(0.1f);
        // A MobileButton with no Button destroys itself, and the destroyed component compares
        // equal to null.
        Assert.True(lone == null);
        // IPhoneOnly hides its object on this platform, so the held key clicks nothing.
        Assert.False(go.activeSelf);
        Assert.Equal(0, clicks);
    }

    [Fact]
    public void RotatesTenDegreesTimesMultiplierASecondAboutX()
    {
        RotationHelper r = new GameObject("planet").AddComponent<RotationHelper>();
        r.multiplier = 2f;
        // Eight frames of 0.125 seconds make one second: 10 degrees times 2 about x.
        EngineHost.Run(1f, 0.125f);
        Near(new Vector3(20, 0, 0), r.transform.localEulerAngles);
    }

    static float AddDamage(int rank, bool withBullet)
    {
        // The shot prefab carries a Bullet of damage 10 on a child, unless withBullet is false;
        // addDMG starts at -1 to show whether it was set.
        GameObject shot = EngineHost.Prefab("shot"), core = new GameObject("core");
        core.transform.SetParent(shot.transform);
        if (withBullet) core.AddComponent<Bullet>().Damage = 10;
        Turret t = new GameObject("turret").AddComponent<Turret>();
        t.Rank = rank;
        t.Bullet = shot;
        t.addDMG = -1;
        // Ranks 1 to 5 deal 10, 15, 20, 25 and 30.
        t.gameObject.AddComponent<TurretRankChanger>().Rank = new[] { 10f, 15, 20, 25, 30 }.Select(d => new TurretRank { Damage = d }).ToArray();
        EngineHost.RunFrame(0.1f);
        return t.addDMG;
    }

    [Fact]
    public void TurretGetsTheRanksDamageOverTheBullets()
    {
        // Rank 3 deals 20, and the bullet's 10 leaves 10 to add.
        Assert.Equal(10f, AddDamage(3, true));
    }

    [Fact]
    public void TurretRankIsClampedAndNoBulletLeavesAddDmg()
    {
        // Rank 7 is clamped to rank 5, which deals 30 and leaves 20 over the bullet.
        Assert.Equal(20f, AddDamage(7, true));
        // Without a Bullet, addDMG keeps its -1.
        Assert.Equal(-1f, AddDamage(3, false));
    }
}
