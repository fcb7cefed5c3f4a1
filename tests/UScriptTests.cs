/*
 * Drives a fog-and-stop graph through simulated time, with every point shifted earlier by
 * DistanceBoost.UsedBoostTime, and checks the fog colour and the target's speed at fixed instants.
 * A second part calls each list and lightmap node once and checks its output. Build must run first
 * in each timeline test, because it stores the target and graph that the assertions read. At takes
 * absolute times, so its calls must go forward.
 */
using System;
using UnityEngine;
using Xunit;

public class UScriptTests : Scene
{
    static readonly Color White = Color.white, Red = Color.red, Blue = Color.blue;

    /// <summary>
    /// Set by Build; the target's speed and z position show how far the stop has got.
    /// </summary>
    SimpleMove target;
    FogControlDependsOnOwnerPosition graph;

    // A master, a moving target and the graph with points 3 s, 6 s and 9 s (before the boost).
    void Build(float boost, bool masterFirst = true)
    {
        // The boost is subtracted from each point: boost 1 turns 3, 6, 9 into 2, 5, 8, and boost 4
        // leaves the first point at -1, already passed.
        DistanceBoost.UsedBoostTime = boost;
        RenderSettings.fogColor = White;
        if (masterFirst) new GameObject("_uScript").AddComponent<uScript_MasterComponent>();
        target = new GameObject("Camera").AddComponent<SimpleMove>();
        target.Speed = 8;
        graph = new GameObject("Graph").AddComponent<FogControlDependsOnOwnerPosition>();
        graph.StopTarget = target.gameObject;
        graph.changeFog1 = 3;
        graph.ChangeFog1Color = Red;
        graph.changeFog2 = 6;
        graph.ChangeFog2Color = Blue;
        graph.StopCamera = 9;
        graph.StopSpeed = 2;
        graph.time = 1;
        // With masterFirst false the master is made after the graph; the third test checks that
        // the timeline still runs then.
        if (!masterFirst) new GameObject("_uScript").AddComponent<uScript_MasterComponent>();
    }

    /// <summary>
    /// Runs from the current Time.time up to the given absolute time, passing 0.25 as the second
    /// argument; an earlier time than now would give a negative span.
    /// </summary>
    static void At(float seconds) { EngineHost.Run(seconds - Time.time, 0.25f); }

    static void FogIs(Color c)
    {
        Color f = RenderSettings.fogColor;
        // Compares only red, green and blue within 1e-4, so alpha and float rounding in the blend
        // don't fail the check.
        Assert.True(Math.Abs(f.r - c.r) < 1e-4f && Math.Abs(f.g - c.g) < 1e-4f && Math.Abs(f.b - c.b) < 1e-4f, f + " != " + c);
    }

    [Fact]
    public void Timeline_BlendsFogTwiceThenEasesTheTargetToAStop()
    {
        Build(1);
        At(0.25f);
        // The shift by the boost is already in place after the first frame.
        Assert.Equal(new[] { 2f, 5f, 8f }, new[] { graph.changeFog1, graph.changeFog2, graph.StopCamera });

        At(2);
        FogIs(White);
        At(2.25f);
        FogIs(new Color(1, 1 - 0.15625f, 1 - 0.15625f)); // smooth ease: a quarter in, 15.6 % of the way
        // Half way between 2 s and 3 s the eased blend is also half way, so white (1,1,1) to red
        // (1,0,0) gives (1,0.5,0.5); the 0.15625 at a quarter equals 3t²−2t³ at t = 0.25.
        At(2.5f);
        FogIs(new Color(1, 0.5f, 0.5f));
        At(3);
        FogIs(Red);
        At(5);
        FogIs(Red);
        At(5.5f);
        // Red (1,0,0) to blue (0,0,1), half way at 5.5 s, gives (0.5,0,0.5).
        FogIs(new Color(0.5f, 0, 0.5f));
        At(6);
        FogIs(Blue);

        // The stop starts at 8 s and takes its first step in that frame: half way at 8.75 s.
        Assert.Equal(8f, target.Speed);
        At(8.75f);
        // Half of the starting speed of 8, to 4 decimal places.
        Assert.Equal(4f, target.Speed, 4);
        float z = target.transform.position.z;
        At(9.75f);
        Assert.Equal(0f, target.Speed);
        // The target keeps moving while it slows, and it stays still once its speed is 0.
        Assert.True(target.transform.position.z > z);
        z = target.transform.position.z;
        At(11);
        Assert.Equal(z, target.transform.position.z);
    }

    [Fact]
    public void PassedFirstPoint_AppliesColourOneAtOnce_ThenBlendsToColourTwo()
    {
        // Boost 4 moves the points to -1, 2 and 5. The passed first point is marked -1 and red is
        // set on the first frame, blue is reached at 3 s after a 1 s blend, and the stop runs from
        // 5 s to before 6.75 s.
        Build(4);
        At(0.25f);
        FogIs(Red);
        Assert.Equal(-1f, graph.changeFog1);
        At(2);
        FogIs(Red);
        At(3);
        FogIs(Blue);
        At(4.75f);
        Assert.Equal(8f, target.Speed);
        At(6.75f);
        Assert.Equal(0f, target.Speed);
    }

    [Fact]
    public void BothPointsPassed_AppliesColourTwoAtOnce_StopStillRuns_EvenWithTheMasterMadeLater()
    {
        // Boost 7 moves the points to -4, -1 and 2, so blue is applied at once and only the stop
        // is left, running from 2 s to before 4 s.
        Build(7, masterFirst: false);
        At(0.5f);
        FogIs(Blue);
        At(2);
        Assert.Equal(8f, target.Speed);
        At(4);
        Assert.Equal(0f, target.Speed);
        FogIs(Blue);
    }

    [Fact]
    public void Nodes_GiveTheirDocumentedResults()
    {
        LayerMask mask = new LayerMask { value = 5 }, maskOut;
        // The Same checks below show that the set nodes pass back the object or array they were
        // given, not a copy.
        new veldaNo_SetLayerMask().In(mask, out maskOut);
        Assert.Equal(5, maskOut.value);

        Texture2D far = new Texture2D(1, 1), near = new Texture2D(2, 2), f, n;
        LightmapData made, made2, same;
        new veldaNo_SetComponentsLightmapData().In(far, near, out made);
        new veldaNo_SetComponentsLightmapData().In(far, near, out made2);
        // Two calls give two different LightmapData objects, so a new one is built on each call.
        Assert.NotSame(made, made2);
        new veldaNo_GetComponentsLightmapData().In(made, out f, out n);
        Assert.Same(far, f);
        Assert.Same(near, n);
        new veldaNo_SetLightmapData().In(made, out same);
        Assert.Same(made, same);

        Collider[] colliders = new Collider[1], cOut;
        Component[] components = new Component[1], compOut;
        Material[] materials = new Material[1], mOut;
        LightmapData[] maps = { made }, mapsOut;
        new veldaNo_SetListCollider().In(colliders, out cOut);
        new veldaNo_SetListComponent().In(components, out compOut);
        new veldaNo_SetListMaterial().In(materials, out mOut);
        new veldaNo_SetListLightmapData().In(maps, out mapsOut);
        Assert.Same(colliders, cOut);
        Assert.Same(components, compOut);
        Assert.Same(materials, mOut);
        Assert.Same(maps, mapsOut);

        float[] floats = { 3, 1, 2 }, fOut;
        // true sorts ascending and false sorts descending, in the given array itself.
        new veldaNo_SortListFloat().In(floats, true, out fOut);
        Assert.Equal(new float[] { 1, 2, 3 }, fOut);
        new veldaNo_SortListFloat().In(floats, false, out fOut);
        Assert.Equal(new float[] { 3, 2, 1 }, fOut);
        // After the descending sort, floats holds 3, 2, 1, so reversing it gives 1, 2, 3 and not
        // the reverse of the first 3, 1, 2; the int nodes below behave the same way.
        new veldaNo_ReverseListFloat().In(floats, out fOut);
        Assert.Equal(new float[] { 1, 2, 3 }, fOut);

        int[] ints = { 3, -1, 2 }, iOut;
        new veldaNo_SortListInt().In(ints, true, out iOut);
        Assert.Equal(new[] { -1, 2, 3 }, iOut);
        new veldaNo_SortListInt().In(ints, false, out iOut);
        Assert.Equal(new[] { 3, 2, -1 }, iOut);
        new veldaNo_ReverseListInt().In(ints, out iOut);
        Assert.Equal(new[] { -1, 2, 3 }, iOut);

        string[] strings = { "a", "b", "B" }, sOut;
        int index;
        // The match is case-sensitive: "B" is found at 2 and not matched to the "b" at 1, and a
        // missing item gives -1.
        new veldaNo_IndexOfListString().In("B", ref strings, out index);
        Assert.Equal(2, index);
        new veldaNo_IndexOfListString().In("c", ref strings, out index);
        Assert.Equal(-1, index);
        new veldaNo_ReverseListString().In(strings, out sOut);
        Assert.Equal(new[] { "B", "b", "a" }, sOut);

        GameObject a = new GameObject("a"), b = new GameObject("b");
        GameObject[] objects = { a, b, b };
        // With b present twice, the first index, 1, is returned.
        new veldaNo_IndexOfListGameObject().In(b, ref objects, out index);
        Assert.Equal(1, index);

        LightmapData A = new LightmapData(), B = new LightmapData();
        LightmapData[] list = { A }, before = list;
        int count;
        veldaNo_ModifyListLightmapData modify = new veldaNo_ModifyListLightmapData();
        // AddToList appends the given items after the existing ones: {A} plus {B, A} gives {A, B,
        // A}.
        modify.AddToList(new[] { B, A }, ref list, out count);
        Assert.Equal(new[] { A, B, A }, list);
        Assert.Equal(3, count);
        // Only the first A is removed, which leaves {B, A}.
        modify.RemoveFromList(new[] { A }, ref list, out count);
        Assert.Equal(new[] { B, A }, list);
        Assert.Equal(2, count);
        // EmptyList clears the list whatever items are passed.
        modify.EmptyList(new[] { B }, ref list, out count);
        Assert.Empty(list);
        Assert.Equal(0, count);
        // The array that list held at first still holds {A}, so the nodes hand back new arrays
        // through ref.
        Assert.Equal(new[] { A }, before);
    }
}
