/*
 * Checks that Escape toggles the pause panel and the time scale, and that it still works after Try
 * Again reloads the level from that panel. Escape is ignored once an asteroid placed on the ship
 * has destroyed it.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
    [Fact]
    public void EscapePausesAndResumesAlsoAfterLeavingFromThePausePanel()
    {
        Level(3);
        Run("press Escape");
        Assert.NotNull(Host.Find("PausePanel"));
        Assert.Equal(0, Time.timeScale);

        Run("press Escape");
        Assert.Null(Host.Find("PausePanel"));
        Assert.Equal(1, Time.timeScale);

        Run("press Escape", "button TryAgain", "press Escape");
        Assert.Equal(3, Scene);
        Assert.NotNull(Host.Find("PausePanel"));
    }

    [Fact]
    public void EscapeDoesNothingOnceTheShipIsDestroyed()
    {
        Level(3);
        Asteroid(0.5f, 0);
        Run("press Escape");
        Assert.Null(Host.Find("PausePanel"));
    }
}
