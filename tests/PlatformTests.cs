/*
 * Checks moving platforms, KickAway, Teleport and HideUI. ShuttlesAndCarriesItsRiders is shared by
 * MovingPlatform and UpDownPlatform: along picks the axis the platform moves on, and distances
 * carries that type's name and value pairs, so one set of checks covers horizontal and vertical
 * travel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlatformTests : EngineTest
{
    static void ShuttlesAndCarriesItsRiders<T>(Func<Vector3, float> along, params object[] distances) where T : Component, new()
    {
        Engine.Reset();
        GameObject platform = Make("platform");
        Box(platform, 3f, 1f);
        GameObject rider = Make("rider", 0f, 1f);
        Box(rider);
        // The distances go through Add and the object fields are set after it, all before the
        // first step.
        Add<T>(platform, distances);
        Engine.SetField(platform.GetComponent<T>(), "object1", rider);
        Engine.SetField(platform.GetComponent<T>(), "object3", platform);
        Engine.SetField(platform.GetComponent<T>(), "stopDuration", 1f);
        Engine.Step();
        // A rider resting 1 above the 3-wide platform should become its child on the first step.
        Assert.Same(platform.transform, rider.transform.parent);
        // With 1 each way and stopDuration 1, the platform should be at +1 after 3 seconds and at
        // -1 after 3 more; the rider's offset of 1 above is subtracted before comparing.
        Engine.Run(3f);
        Assert.Equal(1f, along(platform.transform.position), 1);
        Assert.Equal(1f, along(rider.transform.position - new Vector3(0f, 1f, 0f)), 1);
        Engine.Run(3f);
        Assert.Equal(-1f, along(platform.transform.position), 1);
        // Lifting the rider 5 higher should unparent it on the next step.
        rider.transform.position += new Vector3(0f, 5f, 0f);
        Engine.Step();
        Assert.Null(rider.transform.parent);
    }

    [Fact]
    public void PlatformsEaseToEachEndWaitReverseAndCarryTheirRiders()
    {
        ShuttlesAndCarriesItsRiders<MovingPlatform>(p => p.x, "leftDistance", 1f, "rightDistance", 1f);
        ShuttlesAndCarriesItsRiders<UpDownPlatform>(p => p.y, "upDistance", 1f, "downDistance", 1f);
    }

    [Fact]
    public void KickAwayPushesNearObjectsAwayFromObject3()
    {
        Button kick = Button();
        // near is 1 above center and far is 5 to the right; the kick should give near a velocity
        // of 5 straight up, away from center, and leave far still.
        GameObject near = Make("near", 0f, 1f);
        GameObject far = Make("far", 5f);
        Add<KickAway>(Make("kicker"), "object1", near, "object2", far, "object3", Make("center"), "kickButton", kick);
        near.AddComponent<Rigidbody2D>();
        far.AddComponent<Rigidbody2D>();
        Engine.Step();
        kick.onClick.Invoke();
        Assert.Equal(new Vector2(0f, 5f), near.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(Vector2.zero, far.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void TeleportMovesTheNearObjectOntoObject3ObjectOneFirst()
    {
        Transform first = Make("first").transform;
        Transform second = Make("second", 1f).transform;
        // The pad at 0.5 is equally far from first and second, so first is moved to the exit at 10
        // on the first call, second on the next, and a third call only logs the message.
        Teleport teleport = Add<Teleport>(Make("teleport"), "object1", first, "object2", second, "object3", Make("exit", 10f).transform, "object4", Make("pad", 0.5f).transform);
        teleport.MoveObjectToTarget();
        Assert.Equal(10f, first.position.x);
        Assert.Equal(1f, second.position.x);
        teleport.MoveObjectToTarget();
        Assert.Equal(10f, second.position.x);
        Assert.Contains("Neither Object1 nor Object2 is near Object4.", Logged(teleport.MoveObjectToTarget));
    }

    [Fact]
    public void HideUIButtonFlipsEachElement()
    {
        GameObject[] elements = { Make("shown"), Make("hidden", active: false) };
        Button button = Button();
        // Clicking should invert each element's active state, so the shown and hidden ones swap.
        Add<HideUI>(button.gameObject, "uiElementsToToggle", elements);
        Engine.Step();
        button.onClick.Invoke();
        Assert.Equal(new[] { false, true }, Array.ConvertAll(elements, e => e.activeSelf));
    }
}
