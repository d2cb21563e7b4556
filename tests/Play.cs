// Each test gets its own progress folder; tests share the engine's static state, so none run at once.
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string progress;

    protected Play()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        progress = Path.Combine(Application.persistentDataPath, "Progress.tsw");
    }

    public void Dispose() => Directory.Delete(Application.persistentDataPath, true);
}
