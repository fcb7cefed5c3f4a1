using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine scene and an empty save folder for each test; the game server's address points
/// at a closed port on this machine unless a test starts the server's stand-in.
/// </summary>
public abstract class Scene
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Scene()
    {
        Directory.CreateDirectory(SaveFolder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9/nn/");
        EngineHost.Reset();
    }
}
