/*
 * Builds spawner scenes in code and runs them through the engine host, then checks the wave
 * lifecycle. Unit prefabs are registered by resource path, wing prefabs get numbered slots, and
 * paths are made from z values. Wings spawn in bursts at the front path, units replace the slot
 * placeholders, and wings move to an attack path with speed steps. The spawner is gone once its
 * units are. A last test checks how a wing banks along a curved path.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WavesTests : Scene
{
    /// <summary>
    /// A null parent gives a root object.
    /// </summary>
    static Transform Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.transform;
    }

    static PathManager Path(params float[] z)
    {
        PathManager p = new GameObject("path").AddComponent<PathManager>();
        // Each waypoint is a root object at x 0, y 0 and the given z, in order, so Path(100, 20)
        // runs from z 100 to z 20.
        p.waypoints = z.Select(v => { Transform t = Child("wp", null); t.position = new Vector3(0, 0, v); return t; }).ToArray();
        return p;
    }

    // An enemy unit prefab: its model carries a material and a turret that is off.
    static void Npc(string path)
    {
        // The prefab is registered under the path the spawner loads units from; the tests use
        // NPC/Fighter on plain levels and NPC/SURVIVAL NPC/Fighter on the Survival level.
        GameObject npc = EngineHost.Prefab("Fighter");
        Transform model = Child("model", npc.transform);
        // One material, so a count of 2 later shows the wing's BackSide material has been added
        // and a count of 1 shows it has been removed.
        model.gameObject.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material() };
        model.gameObject.AddComponent<Turret>().enabled = false;
        npc.AddComponent<NPCControl>();
        EngineHost.RegisterPrefab(path, npc);
    }

    // A wing prefab; each slot holds a placeholder named after its unit, "static" slots a rock.
    static GameObject WingPrefab(string name, params string[] slots)
    {
        GameObject w = EngineHost.Prefab(name);
        for (int i = 0; i < slots.Length; i++)
            Child(slots[i] == "static" ? "rock" : slots[i], Child(slots[i] == "static" ? "static" : i.ToString(), w.transform));
        w.AddComponent<hoMove>();
        Wing wing = w.AddComponent<Wing>();
        wing.ParentTo = new List<GameObject>();
        wing.SpeedToFront = 40;
        // The time scales the tests expect, 1.5 for a bonus of 5 and 2 for a bonus of 10, match
        // (10 + bonus) / 10 with this attack speed.
        wing.SpeedToAtack = 10;
        return w;
    }

    static Respawn Resp(float burst, float delay, GameObject[] wings, PathManager[] front, PathManager[] attack, params MoveSpeed[] line)
    {
        Respawn r = new GameObject("resp").AddComponent<Respawn>();
        // Copies the arrays into lists and starts _MTarget empty; the first test finds the
        // attacking wing's hoMove in it.
        r.WingList = wings.ToList();
        r.PathToFront = front.ToList();
        r.AttackPath = attack.ToList();
        r.WingInBurst = burst;
        r.Delay = delay;
        r.MoveSpeedLine = line.ToList();
        r._MTarget = new List<hoMove>();
        return r;
    }

    // A wing flying down the z axis: six legs of 3 turning 15 degrees each toward +x (side 1) or
    // -x (side -1), then a straight leg of 60.
    static Wing Approach(float side)
    {
        Vector3 at = new Vector3(0, 0, 100);
        List<Transform> wp = new List<Transform> { Child("wp", null) };
        wp[0].position = at;
        for (int i = 1; i <= 7; i++)
        {
            // The angle grows by 15 degrees per leg up to 90 at leg 6, and leg 7 keeps 90.
            float a = Mathf.Min(i, 6) * 15 * side * Mathf.Deg2Rad;
            // (sin a, 0, -cos a) points along -z at 0 degrees and along ±x at 90, so the 60-unit
            // straight leg runs sideways after 18 units of turns.
            at += new Vector3(Mathf.Sin(a), 0, -Mathf.Cos(a)) * (i < 7 ? 3 : 60);
            wp.Add(Child("wp", null));
            wp[i].position = at;
        }
        PathManager p = new GameObject("path").AddComponent<PathManager>();
        p.waypoints = wp.ToArray();
        GameObject go = new GameObject("wing");
        hoMove m = go.AddComponent<hoMove>();
        m.orientToPath = true;
        m.speed = 40;
        Wing w = go.AddComponent<Wing>();
        w.ParentTo = new List<GameObject>();
        // The path is set and started by hand, with no spawner involved.
        m.SetPath(p);
        m.initMassage();
        return w;
    }

    /// <summary>
    /// eulerAngles gives 0 to 360, so mapping values above 180 to negatives makes a bank of 350
    /// read as -10 and the sign show the side.
    /// </summary>
    static float Roll(Wing w) { float z = w.transform.rotation.eulerAngles.z; return z > 180 ? z - 360 : z; }

    static MoveSpeed Step(float time, float bonus) { return new MoveSpeed { time = time, MinSpeed = bonus, MaxSpeed = bonus }; }
    static Wing[] Wings() { return Object.FindObjectsOfType<Wing>(); }
    static float Scale(Wing w) { return w.GetComponent<hoMove>().tween.timeScale; }

    [Fact]
    public void WaveFliesToTheFrontAttacksSpeedsUpAndIsFreed()
    {
        Npc("NPC/Fighter");
        GameObject prefab = WingPrefab("A", "Fighter", "Fighter");
        Wing pw = prefab.GetComponent<Wing>();
        pw.BackSide = new Material();
        pw.AttackSound = prefab.AddComponent<PlaySound>();
        pw.PathSound = prefab.AddComponent<PlaySound>();
        Respawn r = Resp(2, 0.5f, new[] { prefab }, new[] { Path(100, 20) }, new[] { Path(0, -30) }, Step(1, 5));
        r.Rank = 3;

        // With burst 2 and delay 0.5, one wing exists after the first frame and the second appears
        // within the next 0.6 s.
        EngineHost.RunFrame(0.1f);
        Wing w0 = Wings().Single();
        Assert.Equal(new Vector3(0, 0, 100), w0.transform.position);
        NPCControl[] units = w0.GetComponentsInChildren<NPCControl>();
        Assert.Equal(2, units.Length);
        // Each placeholder has been replaced by a unit clone carrying the spawner's Rank of 3, and
        // the slot holds just that one child.
        Assert.All(units, u => Assert.Equal("Fighter(Clone)", u.name));
        Assert.All(units, u => Assert.Equal(3, u.Rank));
        Assert.Equal(1, w0.transform.GetChild(0).childCount);
        EngineHost.Run(0.6f);
        Assert.Equal(2, Wings().Length);
        Assert.Equal(2, units[0].GetComponentInChildren<MeshRenderer>().sharedMaterials.Length);

        // By now the wing has passed z 20. The attack path is offset by that end point, the timer
        // has started and turrets are on. The BackSide material is gone, the attack sound plays
        // and the path sound has been destroyed.
        EngineHost.Run(1.7f);
        Assert.Equal(new Vector3(0, 0, 20), w0.GetComponent<hoMove>().sizeToAdd);
        Assert.True(r.StartTimer);
        Assert.Equal(new[] { w0.GetComponent<hoMove>() }, r._MTarget);
        Assert.True(units.All(u => u.GetComponentInChildren<Turret>().enabled));
        Assert.Single(units[0].GetComponentInChildren<MeshRenderer>().sharedMaterials);
        Assert.True(w0.AttackSound.isPlaying);
        // Compared with == rather than Assert.Null because Unity's overloaded equality reports a
        // destroyed object as null; the same holds for the checks on r.
        Assert.True(w0.PathSound == null);
        Assert.Equal(1f, Scale(w0));
        Assert.True(w0.transform.position.z < 20);

        EngineHost.Run(1f);
        Assert.Equal(2, r._MTarget.Count);
        // One second into the attack, both tracked wings have taken the step's bonus of 5.
        Assert.All(Wings(), w => Assert.Equal(1.5f, Scale(w)));
        Assert.True(r != null);
        EngineHost.Run(3f);
        Assert.Empty(Wings());
        Assert.Empty(Object.FindObjectsOfType<NPCControl>());
        // With all wings and units gone, the spawner itself has been destroyed.
        Assert.True(r == null);
    }

    [Fact]
    public void PicksAreClampedToTheListsAndAimedAtThePlayerOnTheSurvivalLevel()
    {
        Respawn r = null;
        // The setup runs when the level named Survival, index 2, is loaded.
        EngineHost.RegisterScene("Survival", 2, () =>
        {
            Npc("NPC/SURVIVAL NPC/Fighter");
            new GameObject("ship").AddComponent<ShipContol>().transform.position = new Vector3(7, 0, 0);
            GameObject[] prefabs = { WingPrefab("A", "Fighter"), WingPrefab("B", "Fighter") };
            r = Resp(2.5f, 0, prefabs, new[] { Path(100, 20), Path(90, 20) }, new[] { Path(0, -30) });
            r.AimToPlayer = true;
        });
        Application.LoadLevel("Survival");
        EngineHost.RunFrame(0.1f);
        Wing[] w = Wings();
        // Burst 2.5 spawns three wings. The third index is past both two-item lists and takes the
        // last entry, so the wings read A, B, B and start at z 100, 90, 90.
        Assert.Equal(new[] { "A(Clone)", "B(Clone)", "B(Clone)" }, w.Select(x => x.name));
        Assert.Equal(new[] { 100f, 90f, 90f }, w.Select(x => x.transform.position.z));
        // AimToPlayer places each wing at the ship's x of 7.
        Assert.All(w, x => Assert.Equal(7f, x.transform.position.x));

        // A second spawner reuses the same lists with UseAsRandom and spawns 20 wings, and the
        // three from the first spawner are skipped.
        Respawn rnd = Resp(20, 0, r.WingList.ToArray(), r.PathToFront.ToArray(), r.AttackPath.ToArray());
        rnd.UseAsRandom = true;
        EngineHost.RunFrame(0.1f);
        w = Wings().Skip(3).ToArray();
        Assert.Equal(20, w.Length);
        Assert.All(w, x => Assert.Contains(x.name, new[] { "A(Clone)", "B(Clone)" }));
        Assert.All(w, x => Assert.Contains(x.transform.position.z, new[] { 100f, 90f }));
    }

    [Fact]
    public void DismissedWingReleasesItsUnitsAndTheSpawnerWaitsForThemToLeave()
    {
        Npc("NPC/Fighter");
        Respawn r = Resp(1, 0, new[] { WingPrefab("A", "Fighter", "Fighter") }, new[] { Path(100, 20) }, new PathManager[0]);
        r.DismisseWing = true;
        // With DismisseWing set and no attack paths, the wing is gone after 2.3 s and its two
        // units are unparented at the front end, z 20, with their turrets on.
        EngineHost.Run(2.3f);
        Assert.Empty(Wings());
        NPCControl[] units = Object.FindObjectsOfType<NPCControl>();
        Assert.Equal(2, units.Length);
        Assert.All(units, u => Assert.Null(u.transform.parent));
        Assert.All(units, u => Assert.Equal(20f, u.transform.position.z, 3));
        Assert.All(units, u => Assert.True(u.GetComponentInChildren<Turret>().enabled));
        Assert.True(r.StartTimer);

        // One remaining unit keeps the spawner alive, and it is destroyed only after the last one
        // goes.
        Object.Destroy(units[0].gameObject);
        EngineHost.Run(0.2f);
        Assert.True(r != null);
        Object.Destroy(units[1].gameObject);
        EngineHost.Run(0.2f);
        Assert.True(r == null);
    }

    [Fact]
    public void WithAplayForUnitsEachWingRunsItsOwnLoopingTimeline()
    {
        Npc("NPC/Fighter");
        Respawn r = Resp(2, 0.3f, new[] { WingPrefab("A", "Fighter") }, new[] { Path(100, 20) }, new[] { Path(0, -300) }, Step(0.45f, 5), Step(0.45f, 10));
        // AplayForUnits gives each wing its own run through the speed line, and LoopSpeed repeats
        // it: 0.45 s steps with bonuses 5 and 10 alternate 1.5 and 2 after the first 1.
        r.AplayForUnits = r.LoopSpeed = true;
        EngineHost.Run(2f);
        Wing[] w = Wings();
        List<float>[] seen = { new List<float>(), new List<float>() };
        int[] firstChange = { -1, -1 };
        for (int f = 0; f < 30; f++)
        {
            EngineHost.RunFrame(0.1f);
            for (int i = 0; i < 2; i++)
            {
                float s = Scale(w[i]);
                // Records only changes of scale, so seen[i] is the ordered list of distinct
                // values.
                if (seen[i].Count == 0 || seen[i].Last() != s) seen[i].Add(s);
                if (s != 1 && firstChange[i] < 0) firstChange[i] = f;
            }
        }
        Assert.Equal(new[] { 1f, 1.5f, 2f, 1.5f, 2f, 1.5f, 2f }, seen[0].Take(7));
        // The second wing spawns 0.3 s later, and a first change at least two 0.1 s frames later
        // shows its timeline started with its own spawn.
        Assert.True(firstChange[1] >= firstChange[0] + 2);
    }

    [Fact]
    public void StaticSlotsAreKeptAndUntrackedSoASpawnerOfOnlyStaticSlotsLeavesAtOnce()
    {
        Npc("NPC/Fighter");
        // A static slot keeps its rock and is not tracked as a unit. The all-static spawner is
        // gone after the next frame, and the mixed one waits for its fighter.
        Respawn mixed = Resp(1, 0, new[] { WingPrefab("A", "static", "Fighter") }, new[] { Path(100, 20) }, new[] { Path(0, -10) });
        Respawn still = Resp(1, 0, new[] { WingPrefab("S", "static") }, new[] { Path(100, 20) }, new[] { Path(0, -10) });
        EngineHost.RunFrame(0.1f);
        Wing a = Wings().Single(w => w.name == "A(Clone)");
        Assert.Equal("rock", a.transform.GetChild(0).GetChild(0).name);
        Assert.Equal("Fighter(Clone)", a.transform.GetChild(1).GetChild(0).name);
        EngineHost.RunFrame(0.1f);
        Assert.True(still == null);
        Assert.True(mixed != null);
        Object.Destroy(a.GetComponentInChildren<NPCControl>().gameObject);
        EngineHost.Run(0.2f);
        Assert.True(mixed == null);
    }

    [Fact]
    public void ApproachBanksTowardEachTurnAndLevelsOutFlyingStraight()
    {
        Wing toPlusX = Approach(1), toMinusX = Approach(-1);
        // At 0.4 s the wings are still on the turning legs; roll has the turn's sign and the same
        // size on both sides.
        EngineHost.Run(0.4f);
        Assert.True(Roll(toPlusX) > 0 && Roll(toMinusX) < 0, Roll(toPlusX) + " " + Roll(toMinusX));
        Assert.Equal(Roll(toPlusX), -Roll(toMinusX), 3);
        // By 1.4 s both wings are on the straight leg and their roll is back to 0 within 3
        // decimals.
        EngineHost.Run(1f);
        Assert.Equal(0, Roll(toPlusX), 3);
        Assert.Equal(0, Roll(toMinusX), 3);
    }
}
