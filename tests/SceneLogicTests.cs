/*
 * Checks the scene scripts that switch objects, images, animators or positions when another object
 * or image is shown. Each test builds GameObjects with Make and wires a script's fields by name
 * through Add. It then advances the engine by single steps or by seconds. Finally it asserts
 * active flags, positions, facing or animator integers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneLogicTests : EngineTest
{
    /// <summary>
    /// Snapshots activeSelf for each object in argument order, so one assertion compares a whole
    /// row of flags.
    /// </summary>
    static bool[] Active(params GameObject[] objects) => Array.ConvertAll(objects, o => o.activeSelf);

    [Fact]
    public void BackgroundChangeTogglesItsImagesEachInterval()
    {
        GameObject[] images = { Make("day"), Make("night", active: false) };
        Add<BackgroundChange>(Make("background"), "imagesToToggle", images, "toggleInterval", 1f);
        // With a one-second interval, 0.9 s is not enough to toggle; the next 0.2 s crosses 1 s,
        // so both images flip once.
        Engine.Run(0.9f);
        Assert.Equal(new[] { true, false }, Active(images));
        Engine.Run(0.2f);
        Assert.Equal(new[] { false, true }, Active(images));
    }

    [Fact]
    public void BlackScreenUIHidesItsImageUntilTheTriggerShows()
    {
        Image trigger = Make("trigger", active: false).AddComponent<Image>();
        Image black = Make("black").AddComponent<Image>();
        Add<BlackScreenUI>(Make("screen"), "triggerUIImage", trigger, "imageToShow", black);
        // One step is enough for the script to hide its image while the trigger is inactive, and
        // one more to follow the trigger once it shows.
        Engine.Step();
        Assert.False(black.gameObject.activeSelf);
        trigger.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(black.gameObject.activeSelf);
    }

    [Fact]
    public void ChangeMoodShowsOneMoodWhileTheUIShowsAndTheOtherOtherwise()
    {
        GameObject ui = Make("ui", active: false);
        GameObject[] moods = { Make("1"), Make("2"), Make("3", active: false), Make("4", active: false) };
        Add<ChangeMood>(Make("mood"), "object1", moods[0], "object2", moods[1], "object3", moods[2], "object4", moods[3], "uiElement", ui);
        Engine.Step();
        // With the UI hidden, the first two moods are off and the last two on, the reverse of
        // their starting flags; showing the UI swaps them back.
        Assert.Equal(new[] { false, false, true, true }, Active(moods));
        ui.SetActive(true);
        Engine.Step();
        Assert.Equal(new[] { true, true, false, false }, Active(moods));
    }

    [Fact]
    public void FaceLeftTurnsTheObjectWhileTheUIShowsAndRestoresItAfter()
    {
        GameObject ui = Make("ui", active: false);
        Transform son = Make("son").transform;
        Add<FaceLeft>(Make("face"), "objectToRotate", son.gameObject, "uiElement", ui);
        Engine.Step();
        ui.SetActive(true);
        Engine.Step();
        // A right axis of -1 in x means the object faces along negative x while the UI shows;
        // hiding the UI brings it back to +1.
        Assert.Equal(-1f, son.right.x, 3);
        ui.SetActive(false);
        Engine.Step();
        Assert.Equal(1f, son.right.x, 3);
    }

    [Fact]
    public void HideObjectAndOptionsFollowObject1()
    {
        GameObject[] objects = { Make("switch"), Make("hidden"), Make("copy", active: false) };
        Add<HideObject>(Make("hide"), "object1", objects[0], "object2", objects[1]);
        Add<Options>(Make("options"), "object1", objects[0], "object2", objects[2]);
        Engine.Step();
        Assert.Equal(new[] { true, true, true }, Active(objects));
        objects[0].SetActive(false);
        Engine.Step();
        // Hiding object1 hides both followers; showing it again brings back only the Options copy,
        // so HideObject leaves object2 hidden.
        Assert.Equal(new[] { false, false, false }, Active(objects));
        objects[0].SetActive(true);
        Engine.Step();
        Assert.Equal(new[] { true, false, true }, Active(objects));
    }

    [Fact]
    public void InterGateOpensWithTheUIAndKeepsObject1Shown()
    {
        GameObject ui = Make("ui", active: false);
        GameObject[] gate = { Make("open"), Make("closed", active: false) };
        Add<InterGate>(Make("gate"), "object1", gate[0], "object2", gate[1], "uiElement", ui);
        Engine.Step();
        Assert.Equal(new[] { false, true }, Active(gate));
        ui.SetActive(true);
        Engine.Step();
        Assert.Equal(new[] { true, false }, Active(gate));
        ui.SetActive(false);
        Engine.Step();
        // Once the gate has opened, hiding the UI again shows object2 but leaves object1 on, so
        // both end up active.
        Assert.Equal(new[] { true, true }, Active(gate));
    }

    [Fact]
    public void UnhideGravityHidesItsObjectOnceTheImageShows()
    {
        Image trigger = Make("trigger").AddComponent<Image>();
        // Only the Image component is disabled, not its GameObject, so this script reacts to the
        // component's enabled flag.
        trigger.enabled = false;
        GameObject gravity = Make("gravity");
        Add<UnhideGravity>(Make("unhide"), "triggerUIImage", trigger, "objectToHide", gravity);
        Engine.Step();
        Assert.True(gravity.activeSelf);
        trigger.enabled = true;
        Engine.Step();
        Assert.False(gravity.activeSelf);
    }

    [Fact]
    public void SonControlAndSonMovementStartWhenTheirImageShows()
    {
        Image image = Make("image").AddComponent<Image>();
        GameObject son = Make("son");
        Animator walk = Make("control").AddComponent<Animator>();
        Add<SonControl>(walk.gameObject, "specificImage", image, "targetObject", son, "moveSpeed", 2f);
        Animator pose = Make("movement").AddComponent<Animator>();
        // A nonzero sonState set in advance lets the later assertion show that SonMovement has
        // reset it to 0.
        pose.SetInteger("sonState", 5);
        Add<SonMovement>(pose.gameObject, "targetUIImage", image);
        Engine.Run(0.5f);
        // Before the image is shown, SonMovement keeps its Animator disabled and SonControl leaves
        // the son at x 0.
        Assert.False(pose.enabled);
        Assert.Equal(0f, son.transform.position.x);
        image.gameObject.SetActive(true);
        Engine.Run(1f);
        Assert.True(pose.enabled);
        Assert.Equal(0, pose.GetInteger("sonState"));
        Assert.Equal(1, walk.GetInteger("sonState"));
        // With moveSpeed 2, one second of play moves the son 2 units right, and the walk state on
        // the control Animator reads 1.
        Assert.Equal(2f, son.transform.position.x, 1);
    }

    [Fact]
    public void NPCControllerWalksItsRangePausesAtTheEndsAndStopsWhileTalking()
    {
        GameObject talk = Make("talk", active: false);
        GameObject npc = Make("npc");
        Animator animator = npc.AddComponent<Animator>();
        Add<NPCController>(npc, "uiImage", talk, "animator", animator, "walkingSpeed", 1f, "walkRange", 2f, "stopTime", 1f);
        Engine.Run(0.5f);
        // At walkingSpeed 1 the NPC has covered 0.5 units after 0.5 s, and NPC3 reads 1 while it
        // walks.
        Assert.Equal(0.5f, npc.transform.position.x, 1);
        Assert.Equal(1, animator.GetInteger("NPC3"));
        Engine.Run(1f);
        // After 1.5 s in total it is held at x 1 with state 0: it pauses at the end of its range
        // instead of reaching 1.5.
        Assert.Equal(1f, npc.transform.position.x, 1);
        Assert.Equal(0, animator.GetInteger("NPC3"));
        Engine.Run(1f);
        // Once the one-second stopTime has passed, it walks back, with x below 0.9 and
        // localScale.x flipped to -1.
        Assert.True(npc.transform.position.x < 0.9f);
        Assert.Equal(-1f, npc.transform.localScale.x);
        talk.SetActive(true);
        float x = npc.transform.position.x;
        Engine.Run(1f);
        // While the talk object is active, the NPC stays where it was.
        Assert.Equal(x, npc.transform.position.x, 1);
    }

    [Fact]
    public void ObjectAnimationControllerRunsObject2WhileObject1Shows()
    {
        GameObject signal = Make("signal", active: false);
        GameObject runner = Make("runner");
        Animator animator = runner.AddComponent<Animator>();
        Add<ObjectAnimationController>(Make("controller"), "object1", signal, "object2", runner, "moveSpeed", 2f);
        Engine.Run(0.5f);
        Assert.Equal(0, animator.GetInteger("PlayerState"));
        signal.SetActive(true);
        Engine.Run(0.5f);
        // Showing object1 sets PlayerState to 1, and moveSpeed 2 for 0.5 s moves object2 one unit.
        Assert.Equal(1, animator.GetInteger("PlayerState"));
        Assert.Equal(1f, runner.transform.position.x, 1);
    }

    [Fact]
    public void SamePositionSnapsToItsObjectOrWarns()
    {
        Transform leader = Make("leader", 3f, 2f).transform;
        SamePosition follower = Add<SamePosition>(Make("follower"), "objectToMatch", leader);
        Engine.Step();
        Assert.Equal(leader.position, follower.transform.position);
        follower.objectToMatch = null;
        // With no object to match, the script logs this warning during the step.
        Assert.Contains("Warning: Object to match is not assigned!", Logged(() => Engine.Step()));
    }
}
