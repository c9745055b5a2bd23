/*
 * Drives enemy and hazard components through time and checks where objects end up, which ones are
 * shown or hidden, and how many clones exist. Each test builds its scene with the EngineTest
 * helpers Make, Box and Add, then alternates Engine.Step or Engine.Run with assertions, so the
 * order of moves and steps is part of what each test checks. Chaser holds the checks shared by two
 * chasing components and resets the engine itself, so one fact can run it twice.
 */
using Platformer;
using UnityEngine;
using Xunit;

public class EnemyAndHazardTests : EngineTest
{
    [Fact]
    public void EnemyWalksLeftAndTurnsOnTouchingGround()
    {
        GameObject enemy = Make("enemy", 0f, 0f, "Enemy");
        Box(enemy);
        // With speed 2 and nothing in the way, one second should carry the enemy from x 0 to about
        // -2, checked to one decimal place.
        Add<Enemy>(enemy, "speed", 2f);
        Engine.Run(1f);
        Assert.Equal(-2f, enemy.transform.position.x, 1);
        // The unit-wide wall at -3 spans -3.5 to -2.5, and the enemy near -2 spans -2.5 to -1.5,
        // so they touch; ending right of -0.5 after another second shows the enemy turned back
        // rather than pressing on.
        Box(Make("wall", -3f, 0f, "Ground"));
        Engine.Run(1f);
        Assert.True(enemy.transform.position.x > -0.5f);
    }

    /// <summary>
    /// Returns the enemy so the caller can check its Animator as well. The expected facing is
    /// right.x of 1 while heading left and -1 while heading right.
    /// </summary>
    static GameObject Chaser<T>() where T : Component, new()
    {
        // Reset here because one fact calls Chaser twice, and the second run must not see the
        // first run's objects.
        Engine.Reset();
        GameObject enemy = Make("enemy");
        enemy.AddComponent<Animator>();
        // From x 0 the targets are 3.5 and 3 away, both within lineOfSight 4, so the nearer one at
        // -3 is chased at speed 1, ending near -1 after one second.
        Add<T>(enemy, "speed", 1f, "lineOfSight", 4f, "target1", Make("far", 3.5f).transform, "target2", Make("near", -3f).transform);
        Engine.Run(1f);
        Assert.Equal(-1f, enemy.transform.position.x, 1);
        Assert.Equal(1f, enemy.transform.right.x, 3);
        // At x 20 the targets are 16.5 and 23 away, both beyond sight 4, so the position must stay
        // exactly 20.
        enemy.transform.position = new Vector3(20f, 0f, 0f);
        Engine.Run(1f);
        Assert.Equal(20f, enemy.transform.position.x);
        // At 0.6 the target at 3.5 is 2.9 away and the one at -3 is 3.6 away, so a single step
        // should turn the enemy toward the right, seen as right.x of -1.
        enemy.transform.position = new Vector3(0.6f, 0f, 0f);
        Engine.Step();
        Assert.Equal(-1f, enemy.transform.right.x, 3);
        return enemy;
    }

    [Fact]
    public void EnemyFollowPlayerAndSpikeChaseTheNearerTargetWithinSightAndFaceIt()
    {
        Animator animator = Chaser<EnemyFollowPlayer>().GetComponent<Animator>();
        // enemyState is expected to be 1 while chasing and 0 once both targets are out of sight.
        Assert.Equal(1, animator.GetInteger("enemyState"));
        animator.transform.position = new Vector3(20f, 0f, 0f);
        Engine.Step();
        Assert.Equal(0, animator.GetInteger("enemyState"));
        Chaser<Spike>();
    }

    [Fact]
    public void GhostHidesObject3AndFreezesANearPlayerForAWhile()
    {
        PlayerController first = Player<PlayerController>();
        PlayerController2 second = Player<PlayerController2>(10f);
        GameObject gem = Make("gem");
        // The ghost at x 1 is 1 from the first player and 9 from the second at x 10; after one
        // step the gem is hidden and only the first controller is disabled.
        Add<Ghost>(Make("ghost", 1f), "object1", first.gameObject, "object2", second.gameObject, "object3", gem, "delayBeforeEnable", 1f);
        Engine.Step();
        Assert.False(gem.activeSelf);
        Assert.False(first.enabled);
        Assert.True(second.enabled);
        // Moving the first player away before the 1.1-second run checks that it is re-enabled
        // after delayBeforeEnable 1 even when no longer near.
        first.transform.position = new Vector3(-5f, 0f, 0f);
        Engine.Run(1.1f);
        Assert.True(first.enabled);
    }

    [Fact]
    public void SpawnGhostBringsObject1BackAtObject2AfterItsDelay()
    {
        GameObject ghost = Make("ghost");
        Add<SpawnGhost>(Make("spawner"), "object1", ghost, "object2", Make("spawn", 7f), "delayBeforeUnhide", 1f);
        Engine.Step();
        // object1 is hidden only after the first step; it must still be hidden at 0.9 seconds and
        // be active at object2's x of 7 by 1.1 seconds.
        ghost.SetActive(false);
        Engine.Run(0.9f);
        Assert.False(ghost.activeSelf);
        Engine.Run(0.2f);
        Assert.True(ghost.activeSelf);
        Assert.Equal(7f, ghost.transform.position.x);
    }

    [Fact]
    public void AbleReEnablesScript1AndShowsObject1ForAWhile()
    {
        MonoBehaviour script = Text();
        GameObject sign = Make("sign", active: false);
        Add<Able>(Make("able"), "script1", script, "object1", sign, "reEnableDelay", 1f, "unhideDuration", 2f);
        Engine.Step();
        // Disabling script1 is what triggers Able: the sign shows on the next step, the script is
        // back after reEnableDelay 1, and the sign is hidden by about 2.1 seconds, past
        // unhideDuration 2.
        script.enabled = false;
        Engine.Step();
        Assert.True(sign.activeSelf);
        Engine.Run(1.1f);
        Assert.True(script.enabled);
        Assert.True(sign.activeSelf);
        Engine.Run(1f);
        Assert.False(sign.activeSelf);
    }

    /// <summary>
    /// Subtracts one because the template object carries the same tag and is found too; the tests
    /// treat the first object found as the template, so they read from index 1.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length - 1;

    [Fact]
    public void SpawnSlimeSpawnsAtOnceAndAgainEachInterval()
    {
        Add<SpawnSlime>(Make("spawner"), "objectToSpawn", Make("slime", tag: "Slime"), "spawnPoint", Make("point", 4f).transform, "spawnInterval", 1f);
        // One step spawns the first clone at the spawn point's x of 4; with spawnInterval 1, a
        // second clone is expected within 1.05 more seconds.
        Engine.Step();
        Assert.Equal(1, Count("Slime"));
        Assert.Equal(4f, GameObject.FindGameObjectsWithTag("Slime")[1].transform.position.x);
        Engine.Run(1.05f);
        Assert.Equal(2, Count("Slime"));
    }

    [Fact]
    public void SurikenSpawnDropsOneBurstPerArrival()
    {
        GameObject clown = Make("clown");
        GameObject spot = Make("spot", 5f);
        Add<SurikenSpawn>(Make("spawner"), "object1", Make("suriken", -50f, 0f, "Suriken"), "object2", clown, "object3", spot, "numberOfObjectsToSpawn", 3);
        // While the clown is away from spot nothing spawns; moving it onto spot at x 5 should
        // yield one burst of numberOfObjectsToSpawn 3 within 0.5 seconds, each clone at y 10 with
        // x from -35 to -10, and staying there does not repeat it.
        Engine.Step();
        Assert.Equal(0, Count("Suriken"));
        clown.transform.position = spot.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(3, Count("Suriken"));
        Assert.All(GameObject.FindGameObjectsWithTag("Suriken")[1..], s => Assert.InRange(s.transform.position.x, -35f, -10f));
        Assert.All(GameObject.FindGameObjectsWithTag("Suriken")[1..], s => Assert.Equal(10f, s.transform.position.y));
        // Leaving for one step and arriving again should add a second burst of 3, for 6 in all.
        clown.transform.position = Vector3.zero;
        Engine.Step();
        clown.transform.position = spot.transform.position;
        Engine.Step();
        Assert.Equal(6, Count("Suriken"));
    }

    [Fact]
    public void DroppingObjectWaitsDropsAndReturns()
    {
        GameObject rock = Make("rock");
        Add<DroppingObject>(rock, "dropSpeed", 2f, "dropLength", 1f, "loopInterval", 1f);
        // With loopInterval 1 the rock holds at y 0 for the first second, is at -0.6 after 0.3
        // more seconds at dropSpeed 2, and is expected back at exactly 0 after 0.6 seconds, by
        // which time it has fallen past dropLength 1.
        Engine.Run(1f);
        Assert.Equal(0f, rock.transform.position.y, 1);
        Engine.Run(0.3f);
        Assert.Equal(-0.6f, rock.transform.position.y, 1);
        Engine.Run(0.3f);
        Assert.Equal(0f, rock.transform.position.y);
    }

    [Fact]
    public void MoveDownAndDestroyStopsAtMinYAndIsDestroyed()
    {
        GameObject drop = Make("drop");
        Add<MoveDownAndDestroy>(drop, "speed", 2f, "minY", -1f);
        // At speed 2, 0.4 seconds gives -0.8; another 0.1 reaches minY -1 exactly, and one more
        // 0.1 destroys it, which Unity's overloaded == reports as equal to null.
        Engine.Run(0.4f);
        Assert.Equal(-0.8f, drop.transform.position.y, 2);
        Engine.Run(0.1f);
        Assert.Equal(-1f, drop.transform.position.y);
        Engine.Run(0.1f);
        Assert.True(drop == null);
    }
}
