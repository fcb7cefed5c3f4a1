using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine scene and an empty save folder for each test.</summary>
public abstract class Scene
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Scene()
    {
        Directory.CreateDirectory(SaveFolder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
        EngineHost.Reset();
    }
}
