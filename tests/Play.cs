// Each test gets its own progress folder and plays the scenes of example/ with its commands; tests
// share the engine's static state, so none run at once.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string progress;

    protected Play()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        progress = Path.Combine(Application.persistentDataPath, "Progress.tsw");
        Scenes.Register();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    // A save with that many levels won and those items collected.
    protected void Save(int unlockLv, params int[] collected) => File.WriteAllText(progress, "{\"unlockLv\":" + unlockLv
        + ",\"collection\":[" + string.Join(",", Enumerable.Range(0, 15).Select(i => collected.Contains(i) ? "true" : "false")) + "]}");

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static T Get<T>(string name) where T : class => Host.Find(name)?.GetComponent<T>();

    // That scene, built by the host and then changed, before its Awake and Start run.
    protected static void Change(int index, Action change)
    {
        Action build = Engine.scenes[index];
        Engine.scenes[index] = () => { build(); change(); };
    }

    // A level with its asteroid spawner switched off, so that no asteroid comes by chance.
    protected static void Level(int index)
    {
        Engine.Start(index);
        Get<AsteroidSpawner>("GameController").enabled = false;
    }

    // An asteroid made from the level's template at that place; it aims and is pushed on its first frame.
    protected static GameObject Asteroid(float x, float y) =>
        UnityEngine.Object.Instantiate(Get<AsteroidSpawner>("GameController").asteroidPrefab, new Vector3(x, y), Quaternion.identity);

    public void Dispose() => Directory.Delete(Application.persistentDataPath, true);
}
