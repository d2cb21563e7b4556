/*
 * Plays the tutorial level with the spawner off to check steering, thrust, the follow camera,
 * death by an asteroid and winning at the goal.
 */
using UnityEngine;
using Xunit;

public class ShipTests : Play
{
    [Fact]
    public void ArrowsTurnTheShipAndBothThrustWithTheirThrusters()
    {
        Level(3);
        GameObject ship = Host.Find("Player");
        ParticleSystem left = Get<ParticleSystem>("PropL"), right = Get<ParticleSystem>("PropR");

        // Holding Left turns the ship one degree a frame clockwise, so 90 frames take z from 0 to
        // 270, and it fires only the left thruster. Right turns the ship back at the same rate.
        Run("hold LeftArrow 90");
        Assert.Equal(270, ship.transform.rotation.eulerAngles.z, 1);
        Assert.True(left.emission.enabled);
        Assert.False(right.emission.enabled);

        Run("hold RightArrow 30");
        Assert.Equal(300, ship.transform.rotation.eulerAngles.z, 1);
        Assert.False(left.emission.enabled);
        Assert.True(right.emission.enabled);

        // With both keys held, the heading stays at 300 degrees and the ship moves along it: after
        // 61 frames the velocity is (cos 300, sin 300), about (0.5, -0.866).
        Run("hold LeftArrow+RightArrow 61");
        Assert.Equal(300, ship.transform.rotation.eulerAngles.z, 1);
        Assert.True(left.emission.enabled && right.emission.enabled);
        Vector2 velocity = ship.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(0.5f, velocity.x, 2);
        Assert.Equal(-0.866f, velocity.y, 2);

        Run("wait 1");
        // The thrusters stop emitting on the first frame with no key held.
        Assert.False(left.emission.enabled || right.emission.enabled);
    }

    [Fact]
    public void CameraAndBackgroundFollowTheShip()
    {
        Level(3);
        Run("hold LeftArrow+RightArrow 120");
        Vector3 ship = Host.Find("Player").transform.position;
        Vector3 camera = Host.Find("Main Camera").transform.position;

        Assert.Equal(ship, Host.Find("Background").transform.position);
        // The camera trails the ship along x, lying 0.1 to 0.5 behind it after 120 frames of
        // thrust, and keeps its z at -10.
        Assert.InRange(camera.x, ship.x - 0.5f, ship.x - 0.1f);
        Assert.Equal(-10, camera.z);
    }

    [Fact]
    public void AsteroidHitDestroysTheShipAndTheDeathPanelFollowsAfterDeathLength()
    {
        Level(3);
        // An asteroid placed at x 0.5 reaches the ship on its first frame.
        Asteroid(0.5f, 0);
        Run("wait 1");
        GameObject ship = Host.Find("Player");
        Assert.False(ship.GetComponent<SpriteRenderer>().enabled);
        Assert.False(ship.GetComponent<Movement>().enabled);
        Assert.False(ship.GetComponent<PolygonCollider2D>().enabled);
        Assert.Null(Host.Find("PropL"));
        Assert.True(Get<ParticleSystem>("Explosion").isPlaying);

        // The goal no longer wins.
        ship.GetComponent<InteractionPlayer>().playerWins();
        Assert.Null(Host.Find("WinPanel"));
        Assert.Equal(0, SaveSystem.LoadProgres().unlockLv);

        // The death panel appears between 57 and 66 frames after the asteroid is placed, and it
        // stops time.
        Run("wait 55");
        Assert.Null(Host.Find("DeathPanel"));
        Run("wait 10");
        Assert.NotNull(Host.Find("DeathPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReachingTheGoalCountsTheLevelSavesAndShowsTheWinPanel()
    {
        Save(2);
        Level(3);
        // Thrusting straight ahead for 270 frames reaches the goal from the start position.
        Run("hold LeftArrow+RightArrow 270");

        Assert.NotNull(Host.Find("WinPanel"));
        Assert.Equal(3, SaveSystem.LoadProgres().unlockLv);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<Movement>("Player").enabled);
    }
}
