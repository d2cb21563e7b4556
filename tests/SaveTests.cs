/*
 * Writes progress straight from a scene manager's fields and reads it back: lvPlayed becomes
 * unlockLv and the 15 collectabel flags become collection. A file cut short after its first key
 * loads as null rather than throwing.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
    [Fact]
    public void ProgressSavedFromTheSceneIsReadBackAndMalformedGivesNull()
    {
        _SceneMananger manager = new GameObject("SceneMananger").AddComponent<_SceneMananger>();
        manager.lvPlayed = 2;
        manager.collectabel[4] = true;

        SaveSystem.saveProgres(manager);
        Progres read = SaveSystem.LoadProgres();

        Assert.Equal(2, read.unlockLv);
        Assert.Equal(15, read.collection.Length);
        Assert.True(read.collection[4]);
        Assert.False(read.collection[3]);

        File.WriteAllText(progress, "{\"unlockLv\":");
        Assert.Null(SaveSystem.LoadProgres());
    }
}
