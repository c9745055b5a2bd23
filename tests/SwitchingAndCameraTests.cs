/*
 * Checks the Tab-driven scripts: ObjectSwapper swaps which of two objects is active and plays its
 * sound. Both camera controllers follow one target plus an offset and move to the other target on
 * Tab or on SwitchCameraTarget.
 */
using Platformer;
using UnityEngine;
using Xunit;

public class SwitchingAndCameraTests : EngineTest
{
    [Fact]
    public void ObjectSwapperSwapsBothObjectsOnTab()
    {
        GameObject shown = Make("mom");
        GameObject hidden = Make("dad", active: false);
        AudioSource sound = Sound();
        Add<ObjectSwapper>(Make("swapper"), "object1", shown, "object2", hidden, "ChangeEffect", sound);
        Press(KeyCode.Tab, 2);
        Assert.False(shown.activeSelf);
        Assert.True(hidden.activeSelf);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void CameraController2SnapsToTheOtherTargetOnTab()
    {
        var camera = Add<CameraController2>(Make("camera"), "object1", Make("a").transform, "object2", Make("b", 10f).transform, "offset", new Vector2(-2f, 1f));
        Engine.Step();
        // Target a is at x 0 and offset.x is -2, so the camera sits at 0 - (-2) = 2; on Tab it
        // moves to b at 10 - (-2) = 12.
        Assert.Equal(new Vector3(2f, 1f, 0f), camera.transform.position);
        Press(KeyCode.Tab);
        Assert.Equal(12f, camera.transform.position.x, 1);
    }

    [Fact]
    public void CameraControllerLooksAheadOnTheSideTheTargetMovedToAndSwitchesTarget()
    {
        Transform target = Make("a").transform;
        var camera = Add<CameraController>(Make("camera", 0f, 0f), "object1", target, "object2", Make("b", 10f, 3f).transform, "offset", new Vector2(2f, 1f));
        Engine.Step();
        Assert.Equal(new Vector3(2f, 1f, 0f), camera.transform.position);
        target.position = new Vector3(-3f, 0f, 0f);
        Engine.Run(5f);
        // After the target moves left to -3, the camera settles at -3 - 2 = -5, on the left side,
        // and sets faceLeft.
        Assert.Equal(-5f, camera.transform.position.x, 1);
        Assert.True(camera.faceLeft);

        camera.SwitchCameraTarget();
        // Switching snaps at once to b, still facing left: x 10 - 2 = 8, y 3 + 1 = 4.
        Assert.Equal(new Vector3(8f, 4f, 0f), camera.transform.position);
    }
}
