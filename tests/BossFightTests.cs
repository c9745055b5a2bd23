/*
 * Drives the boss-fight scripts under Engine with simulated time, key presses and objects built by
 * EngineTest helpers. Each fact wires a script's fields by name through Add, advances time with
 * Engine.Run or one Engine.Step, and then asserts on active flags, positions, tags or the active
 * scene. Prefabs are live tagged scene objects too, so tag counts include them, and the tests
 * expect the first clone at index 1, after its prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossFightTests : EngineTest
{
    static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    [Fact]
    public void BossLifeTakesAHealthImagePerHitAfterTheCooldownAndLoadsTheNextScene()
    {
        // Only the first health image starts shown, and a hit is expected to hide it and reveal
        // the second.
        Image[] health = { Make("full").AddComponent<Image>(), Make("half", active: false).AddComponent<Image>() };
        GameObject pushed = Make("pushed");
        Rigidbody2D body = pushed.AddComponent<Rigidbody2D>();
        GameObject hurt = Make("hurt", active: false);
        Add<BossLife>(Make("boss"), "object1", Make("player"), "object2", Make("target", 1f), "object3", pushed, "object4", hurt,
            "uiImages", health, "nextSceneName", "Win", "HurtEffect", Sound());
        Engine.Run(2f);
        Press(KeyCode.Z);
        Assert.False(health[0].gameObject.activeSelf);
        Assert.True(health[1].gameObject.activeSelf);
        Assert.Equal(-18f, body.velocity.x);
        Assert.True(hurt.activeSelf);
        Engine.Run(1.1f);
        Assert.False(hurt.activeSelf);
        Press(KeyCode.Z);
        // The velocity is unchanged after this press, made 1.1 s after the first hit and so inside
        // the cooldown.
        Assert.Equal(-18f, body.velocity.x);
        Engine.Run(1f);
        // This press comes 2.1 s after the first hit, past the cooldown, and must switch the
        // active scene to nextSceneName.
        Press(KeyCode.Z);
        Assert.Equal("Win", ActiveScene);
    }

    [Fact]
    public void GunFiresOneRocketPerArrivalOfAClown()
    {
        GameObject clown = Make("clown", 5f, 0f, "Clown");
        GameObject spot = Make("spot");
        Add<Gun>(Make("gun"), "object2", spot, "object3Prefab", Make("rocket", 0f, 0f, "Rocket"), "spawnLocation", Make("muzzle", 3f).transform, "RocketSound", Sound());
        Engine.Run(0.5f);
        // The rocket prefab itself carries the Rocket tag, so one is counted before any firing
        // while the clown stands 5 units from the spot.
        Assert.Single(GameObject.FindGameObjectsWithTag("Rocket"));
        // The clown stops 0.05 from the spot, so arrival allows a small distance rather than exact
        // equality.
        clown.transform.position = new Vector3(0.05f, 0f, 0f);
        Engine.Run(0.5f);
        GameObject[] rockets = GameObject.FindGameObjectsWithTag("Rocket");
        Assert.Equal(2, rockets.Length);
        Assert.Equal(3f, rockets[1].transform.position.x);
        // Only one rocket was fired during the whole 0.5 s the clown stood at the spot. Leaving
        // for a frame and returning counts as a new arrival and fires a third.
        clown.transform.position = new Vector3(5f, 0f, 0f);
        Engine.Step();
        clown.transform.position = Vector3.zero;
        Engine.Step();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Rocket").Length);
    }

    [Fact]
    public void RocketHomesWithinRangeAndFlipsToItsHeading()
    {
        GameObject rocket = Make("rocket");
        SpriteRenderer sprite = rocket.AddComponent<SpriteRenderer>();
        Transform target = Make("target", 20f).transform;
        Add<Rocket>(rocket, "targetObject", target);
        // The target 20 units away is out of range, so the rocket holds x = 0, yet flipX is
        // already set toward the target on its right.
        Engine.Run(0.2f);
        Assert.Equal(0f, rocket.transform.position.x);
        Assert.True(sprite.flipX);
        target.position = new Vector3(3f, 0f, 0f);
        Engine.Run(0.2f);
        // This is compared to one decimal place: the rocket covers about 1 unit in 0.2 s toward a
        // target 3 units away, roughly 5 units per second.
        Assert.Equal(1f, rocket.transform.position.x, 1);
        // The flips follow the heading: up-left (-30, 40) sets flipY, and down-left (-30, -40)
        // clears both flips.
        target.position = new Vector3(-30f, 40f, 0f);
        Engine.Step();
        Assert.True(sprite.flipY);
        target.position = new Vector3(-30f, -40f, 0f);
        Engine.Step();
        Assert.False(sprite.flipX || sprite.flipY);
    }

    [Fact]
    public void RocketSmokeShowsObject1ForItsDelayAndAnExplosionAtTheImpact()
    {
        GameObject smoke = Make("smoke", active: false);
        GameObject rocket = Make("rocket", 4f);
        // The rocket's box is a trigger, and the untagged wall one unit away sets off nothing
        // during the first 0.1 s.
        Box(rocket, trigger: true);
        Add<RocketSmoke>(rocket, "object1", smoke, "rocketExplosionEffect", Make("explosion", -50f, 0f, "Explosion"));
        Box(Make("wall", 5f));
        Engine.Run(0.1f);
        Assert.False(smoke.activeSelf);
        Box(Make("enemy", 4.5f, 0f, "Enemy"));
        Engine.Step();
        Assert.False(rocket.activeSelf);
        Assert.True(smoke.activeSelf);
        Assert.Equal(4f, smoke.transform.position.x);
        // Index 1 skips the explosion prefab parked at x = -50. The clone appears at the rocket's
        // x = 4.
        Assert.Equal(4f, GameObject.FindGameObjectsWithTag("Explosion")[1].transform.position.x);
        Engine.Run(1.5f);
        Assert.False(smoke.activeSelf);
        Assert.True(rocket == null);
    }

    [Fact]
    public void BlockRocketDestroysRocketsInRangeAndShowsObject1ForASecondAndAHalf()
    {
        GameObject shield = Make("shield", active: false);
        Add<BlockRocket>(Make("block"), "object1", shield, "BoomEffect", Sound());
        GameObject far = Make("far", 3f, 0f, "Rocket");
        Box(far);
        GameObject near = Make("near", -2f, 0f, "Rocket");
        Box(near);
        Engine.Run(0.1f);
        // The rocket 2 units away is destroyed and the one 3 units away is kept, so the blocking
        // range lies between them.
        Assert.True(near == null);
        Assert.False(far == null);
        Assert.True(shield.activeSelf);
        Engine.Run(1.5f);
        Assert.False(shield.activeSelf);
    }

    [Fact]
    public void ChangeLocationCyclesItsTargetsShowingItsObjects()
    {
        GameObject before = Make("before", active: false);
        GameObject after = Make("after", active: false);
        GameObject clown = Make("clown");
        Transform[] places = { Make("a").transform, Make("b", 5f).transform, Make("c", 10f).transform };
        Add<ChangeLocation>(clown, "targetLocations", places, "objectToUnhideBefore", before, "objectToUnhideAfter", after,
            "changeInterval", 2f, "unhideDuration", 1f, "ClownEffect", Sound());
        // Times add up: at 0.5 s the before object is shown, and by 1.5 s the clown is at b (x =
        // 5) with the after object shown. It reaches c at 3.5 s and a again at 5.5 s, so the
        // targets wrap around.
        Engine.Run(0.5f);
        Assert.True(before.activeSelf);
        Engine.Run(1f);
        Assert.Equal(5f, clown.transform.position.x);
        Assert.True(after.activeSelf);
        Assert.False(before.activeSelf);
        Engine.Run(2f);
        Assert.Equal(10f, clown.transform.position.x);
        Engine.Run(2f);
        Assert.Equal(0f, clown.transform.position.x);
    }

    [Fact]
    public void TeleportManagerRunsItsSequenceOncePerVisit()
    {
        GameObject clown = Make("clown", 5f);
        GameObject[] shown = { Make("3", active: false), Make("4", active: false) };
        GameObject door = Make("door");
        Add<TeleportManager>(Make("manager"), "object1", clown, "object2", Make("spot"), "object3", shown[0], "object4", shown[1],
            "object5Prefab", Make("slime", -50f, 0f, "Slime"), "object6", door);
        Engine.Step();
        // Arrival at the spot starts the sequence. Both objects are shown at 2.9 s and hidden by
        // 3.1 s, when the door has moved to y = 7 with x between -29 and -9.
        clown.transform.position = Vector3.zero;
        Engine.Run(2.9f);
        Assert.True(shown[0].activeSelf && shown[1].activeSelf);
        Engine.Run(0.2f);
        Assert.False(shown[0].activeSelf || shown[1].activeSelf);
        Assert.InRange(door.transform.position.x, -29f, -9f);
        Assert.Equal(7f, door.transform.position.y);
        GameObject slime = GameObject.FindGameObjectsWithTag("Slime")[1];
        Assert.Equal(door.transform.position, slime.transform.position);
        Engine.Run(5f);
        // No second slime appears in the next 5 s, and within 2 more the spawned one is destroyed.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Slime").Length);
        Engine.Run(2f);
        Assert.True(slime == null);
        // Leaving the spot for a frame and returning restarts the sequence, so object3 is shown
        // again.
        clown.transform.position = new Vector3(5f, 0f, 0f);
        Engine.Step();
        clown.transform.position = Vector3.zero;
        Engine.Step();
        Assert.True(shown[0].activeSelf);
    }

    [Fact]
    public void ClownInterAndDestroyActivateTheirObjectsWhenDestroyed()
    {
        GameObject[] hidden = { Make("1", active: false), Make("2", active: false), Make("3", active: false) };
        GameObject clown = Make("clown");
        Add<ClownInter>(clown, "objectToActivate", hidden[0], "objectToActivate2", hidden[1]);
        GameObject boss = Make("boss");
        Add<Destroy>(boss, "objectToActivate", hidden[2]);
        Engine.Step();
        Object.Destroy(clown);
        Object.Destroy(boss);
        // The hidden objects are expected to be active one step after the destroys.
        Engine.Step();
        Assert.All(hidden, h => Assert.True(h.activeSelf));
    }
}
