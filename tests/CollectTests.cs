/*
 * Wins level 6 by thrusting straight to its goal. It checks that the one item picked up on the way
 * is saved both to the file and to the Data object, and that the gallery then enables only that
 * item's button, whichever of its objects starts first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectTests : Play
{
    [Fact]
    public void CollectedItemIsSavedAndUnlocksOnlyItsGalleryButton()
    {
        Level(6);
        Run("hold LeftArrow+RightArrow 270");

        Assert.NotNull(Host.Find("WinPanel"));
        Assert.Null(Host.Find("Coleccionable0"));
        // Fifteen slots with only slot 0 set, the item lying on the ship's path in level 6.
        bool[] collected = Enumerable.Range(0, 15).Select(i => i == 0).ToArray();
        Assert.Equal(collected, SaveSystem.LoadProgres().collection);
        Assert.Equal(collected, GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>().collection);

        Run("button MainMenu", "button CollectiveRoom");
        Assert.Equal(collected, Enumerable.Range(0, 15).Select(i => Get<Button>("Item" + i).interactable));

        // Unity does not order Start between objects: the gallery's buttons may start before the
        // scene's manager.
        Change(2, () => { GameObject manager = Host.Find("SceneMananger"); Engine.objects.Remove(manager); Engine.objects.Add(manager); });
        // The second visit repeats the check after the reorder, so the gallery must enable the
        // same buttons in either Start order.
        Run("button MainMenu", "button CollectiveRoom");
        Assert.Equal(collected, Enumerable.Range(0, 15).Select(i => Get<Button>("Item" + i).interactable));
    }
}
