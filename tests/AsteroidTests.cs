using System;
using UnityEngine;
using Xunit;

public class AsteroidTests : Play
{
    [Fact]
    public void AsteroidsSpawnOnTheSquareRoundTheShipAfterARandomWait()
    {
        Engine.Start(3);
        Run("wait 235");
        Assert.Null(GameObject.FindGameObjectWithTag("Enemigo"));

        // spawnCD 4 s plus up to 3 s.
        for (int i = 0; i < 190 && GameObject.FindGameObjectWithTag("Enemigo") == null; i++)
            Run("wait 1");
        Vector3 at = GameObject.FindGameObjectWithTag("Enemigo").transform.position;
        Assert.True(Math.Abs(at.x) == 8 && Math.Abs(at.y) <= 8 || Math.Abs(at.y) == 8 && Math.Abs(at.x) <= 8);
    }

    [Fact]
    public void SpawnsSkipSidesPastTheBordersStayOneUnitInsideAndNeedBorders()
    {
        Tutorial((borders, spawner) =>
        {
            borders.northBorder = 4;
            spawner.spawnCD = spawner.spawnCDDeviation = 0;
            spawner.asteroidPrefab.GetComponent<AsteroidMover>().thrust = 0;
        });
        Run("wait 60");

        GameObject[] asteroids = GameObject.FindGameObjectsWithTag("Enemigo");
        Assert.Equal(60, asteroids.Length);
        // The north side (y = 8) is past the border; east and west spawns are clamped to y <= 3.
        Assert.All(asteroids, a => Assert.True(a.transform.position.y <= 3 && (a.transform.position.y == -8 || Math.Abs(a.transform.position.x) == 8)));

        Tutorial((borders, spawner) =>
        {
            borders.northBorder = borders.eastBorder = borders.southBorder = borders.westBorder = 0;
            spawner.spawnCD = 0;
        });
        Run("wait 30");
        Assert.Null(GameObject.FindGameObjectWithTag("Enemigo"));
    }

    // The tutorial with these values set as the scene is built, before the spawner reads them in its Start.
    static void Tutorial(Action<Borders, AsteroidSpawner> set)
    {
        Scenes.Register();
        Change(3, () => set(Get<Borders>("GameController"), Get<AsteroidSpawner>("GameController")));
        Engine.Start(3);
    }

    [Fact]
    public void AsteroidIsAimedAtTheShipWithAnOffsetAndPushedOnce()
    {
        Level(3);
        GameObject asteroid = Asteroid(6, 8);
        Run("wait 2");
        Vector2 pushed = asteroid.GetComponent<Rigidbody2D>().velocity;

        // targetDeviation 1, at right angles to the line of slope 8/6: at most 1.25 from the ship.
        Assert.InRange(Miss(asteroid), 0, 1.25f);
        Assert.Equal(3, Mathf.Sqrt(pushed.x * pushed.x + pushed.y * pushed.y), 3);
        Run("wait 30");
        Assert.Equal(pushed, asteroid.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void AimOffsetIsAtRightAnglesInBothBranchesAndPointsDownFromAbove()
    {
        Level(3);
        GameObject[] asteroids = { Asteroid(-10, -2), Asteroid(-10, 0), Asteroid(0, 10) };
        foreach (GameObject asteroid in asteroids)
            asteroid.GetComponent<AsteroidMover>().targetDeviation = 5;
        Run("wait 1");

        // Offsets (d, -5d), (0, d) and (d, 0) with |d| <= 5.
        Assert.InRange(Miss(asteroids[0]), 0, 5 * Mathf.Sqrt(26));
        Assert.InRange(Miss(asteroids[1]), 0, 5);
        Assert.InRange(Miss(asteroids[2]), 0, 5);
        Assert.InRange(asteroids[2].transform.rotation.eulerAngles.z, 180, 360);

        // Nearly level with the ship, the offset (d, 20d) puts the aim point above the asteroid for
        // about half the d: those go up, the rest down.
        GameObject[] nearlyLevel = new GameObject[20];
        for (int i = 0; i < nearlyLevel.Length; i++)
        {
            nearlyLevel[i] = Asteroid(-10, 0.5f);
            Run("wait 1");
        }
        Assert.Contains(nearlyLevel, a => a.transform.right.y > 0);
        Assert.Contains(nearlyLevel, a => a.transform.right.y < 0);
    }

    // Where the asteroid's aim crosses the line through the ship at right angles to the line between
    // them: the distance from the ship; infinite when it aims away.
    static float Miss(GameObject asteroid)
    {
        Vector3 from = asteroid.transform.position, aim = asteroid.transform.right;
        Vector3 toShip = Host.Find("Player").transform.position - from;
        float along = (toShip.x * toShip.x + toShip.y * toShip.y) / (aim.x * toShip.x + aim.y * toShip.y);
        if (!(along > 0))
            return float.PositiveInfinity;
        Vector3 miss = from + aim * along - (from + toShip);
        return Mathf.Sqrt(miss.x * miss.x + miss.y * miss.y);
    }
}
