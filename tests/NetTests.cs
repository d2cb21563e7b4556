/*
 * Checks the net fired with Space. It leaves from just ahead of the ship, moves out along x, and
 * turns back once it has reached a collectible. If the ship has moved, the net turns towards the
 * ship. Once the net meets an asteroid, it is no longer pushed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NetTests : Play
{
    [Fact]
    public void SpaceLaunchesOneNetThatTurnsBackOnACollectible()
    {
        Level(6);
        Run("press Space");
        // Each press makes exactly one net, placed at x 0.8 with its rotation at 180 degrees.
        GameObject net = Assert.Single(Engine.objects, o => o.name == "Net(Clone)");
        Assert.Equal(0.8f, net.transform.position.x, 2);
        Assert.Equal(180, net.transform.rotation.eulerAngles.z, 2);

        Run("wait 60");
        Assert.True(net.GetComponent<Rigidbody2D>().velocity.x > 0.9f);

        // The collectible at (5, 0) is reached about 150 frames after the launch.
        Run("wait 140");
        float back = net.GetComponent<Rigidbody2D>().velocity.x;
        Assert.InRange(back, -1, -0.1f);
        Assert.Single(Engine.objects, o => o.name == "Net(Clone)");

        // The ship turns and flies off the net's line: the net turns back towards it.
        Level(6);
        Run("press Space", "hold LeftArrow 90", "hold LeftArrow+RightArrow 30", "wait 100");
        net = Engine.objects.Single(o => o.name == "Net(Clone)");
        Vector3 toShip = Host.Find("Player").transform.position - net.transform.position, facing = net.transform.right;
        // A positive dot product and a zero cross product mean the net faces straight at the ship,
        // which lies below it after the ship's turn.
        Assert.True(toShip.y < -0.5f && facing.x * toShip.x + facing.y * toShip.y > 0);
        Assert.Equal(0, facing.x * toShip.y - facing.y * toShip.x, 3);
        Assert.True(net.GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void NetThatMeetsAnAsteroidIsNoLongerPushed()
    {
        Level(3);
        Asteroid(4, 0).GetComponent<AsteroidMover>().thrust = 0;
        Run("press Space", "wait 150");
        Vector2 met = Engine.objects.Single(o => o.name == "Net(Clone)").GetComponent<Rigidbody2D>().velocity;
        Run("wait 30");
        // A speed above 1 shows the net was still under way when it met the still asteroid, so the
        // velocity staying unchanged 30 frames later is not that of a net that had already
        // stopped.
        Assert.True(met.x > 1);
        Assert.Equal(met, Host.Find("Net(Clone)").GetComponent<Rigidbody2D>().velocity);
    }
}
