/*
 * Drives the menus, level select, story scenes and development keys by button names and key
 * presses. Each test checks the build index reached and the progress held in the save file, the
 * kept Data object and the scene manager.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Play
{
    [Fact]
    public void ProgressIsWrittenFreshLoadedIntoDataAndTheSceneAndOneDataObjectStays()
    {
        Engine.Start(0);
        // With no save present, starting the menu leaves a save with no levels won.
        Assert.Equal(0, SaveSystem.LoadProgres().unlockLv);

        Save(3, 1);
        Engine.Start(0);
        SavedProgress data = GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>();
        _SceneMananger manager = GameObject.FindGameObjectWithTag("SceneMananger").GetComponent<_SceneMananger>();
        Assert.True(data.unlockLv == 3 && data.collection[1] && !data.collection[0]);
        Assert.True(manager.lvPlayed == 3 && manager.collectabel[1] && !manager.collectabel[0]);

        Run("button Credits", "button MainMenu");
        // Returning to the menu must not add a second Data object beside the one kept from the
        // first load.
        Assert.Single(GameObject.FindGameObjectsWithTag("Data"));
        Assert.Equal(3, GameObject.FindGameObjectWithTag("SceneMananger").GetComponent<_SceneMananger>().lvPlayed);
    }

    [Fact]
    public void LevelsPastTheOnesWonAreLockedAndIgnoreClicks()
    {
        Save(2);
        Engine.Start(0);
        Run("button LvSelect");
        Assert.True(Get<Button>("Lv3").interactable);
        Assert.False(Get<Button>("Lv4").interactable);

        // With two levels won, Lv3 is the highest open button. Lv4 is locked, so clicking it
        // leaves the selector at build index 5, while Lv3 opens build index 12.
        Run("button Lv4");
        Assert.Equal(5, Scene);
        Run("button Lv3");
        Assert.Equal(12, Scene);
    }

    [Fact]
    public void ButtonsSwitchScenesRetryGoToTheNextLevelAndQuit()
    {
        foreach ((string button, int scene) in new[] { ("MainToplay", 4), ("LvSelect", 5), ("Tutorial", 3), ("Credits", 1), ("CollectiveRoom", 2) })
        {
            Engine.Start(0);
            Run("button " + button);
            Assert.Equal(scene, Scene);
        }

        Level(6);
        Run("press Escape", "button TryAgain");
        Assert.Equal(6, Scene);
        Assert.Equal(1, Time.timeScale);
        // Try Again rebuilds the level with its spawner running, so the spawner is switched off
        // again before the drive to the goal.
        Get<AsteroidSpawner>("GameController").enabled = false;
        Run("hold LeftArrow+RightArrow 270", "button NextLv");
        Assert.Equal(7, Scene);

        Engine.Start(0);
        Run("button Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StoryStopsForAClickThenGoesOnAndTheLastShowsItsPanel()
    {
        Engine.Start(4);
        Run("wait 150");
        Assert.Equal(4, Scene);
        // The story halts until a click and then changes scene between 56 and 60 frames later.
        Run("click", "wait 55");
        Assert.Equal(4, Scene);
        Run("wait 5");
        Assert.Equal(5, Scene);

        Engine.Start(20);
        Run("wait 70", "click", "wait 70");
        Assert.NotNull(Host.Find("Panel"));
        Run("button Credits");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void DevelopmentKeysPlayTheExplosionClearTheProgressAndSkipAScene()
    {
        Save(2, 0, 1);
        Level(6);
        // L plays the explosion without taking control from the ship. P zeroes both the file and
        // the Data object, and O moves to the next build index.
        Run("press L");
        Assert.True(Get<ParticleSystem>("Explosion").isPlaying);
        Assert.True(Get<Movement>("Player").enabled);

        Run("press P");
        Progres saved = SaveSystem.LoadProgres();
        SavedProgress data = GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>();
        Assert.True(saved.unlockLv == 0 && data.unlockLv == 0);
        Assert.DoesNotContain(true, saved.collection.Concat(data.collection));

        Run("press O");
        Assert.Equal(7, Scene);
    }
}
