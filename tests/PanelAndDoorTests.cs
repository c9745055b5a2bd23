/*
 * Checks proximity-gated panels and doors. Each generic helper takes the component type and an
 * action that delivers its input, a key press or a click of mouse button 1, so the keyboard and AI
 * variants share one set of checks. The helpers reset the engine first because each fact runs two
 * of them. Distances come from x positions alone: a player 2 away counts as near, one 5 or more
 * away does not.
 */
using System;
using UnityEngine;
using Xunit;

public class PanelAndDoorTests : EngineTest
{
    static void OpensInRangeAndClosesOnLeaving<T>(Action press) where T : Component, new()
    {
        Engine.Reset();
        GameObject player = Make("player", 5f);
        GameObject panel = Make("panel", active: false);
        AudioSource sound = Sound();
        // npc1 sits at 0 and npc2 at -10; the player at 5 is out of range, so a press must not
        // open the panel.
        Add<T>(Make("interaction"), "object1", Make("npc1"), "object2", Make("npc2", -10f), "object3", player, "object4", panel, "IEffect", sound);
        press();
        Assert.False(panel.activeSelf);
        player.transform.position = new Vector3(2f, 0f, 0f);
        press();
        Assert.True(panel.activeSelf);
        Assert.True(sound.isPlaying);
        // Walking away should close the panel on a plain step, with no press needed.
        player.transform.position = new Vector3(5f, 0f, 0f);
        Engine.Step();
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void InteractionsOpenTheirPanelOnTheirKeyOnlyInRange()
    {
        OpensInRangeAndClosesOnLeaving<Interactions>(() => Press(KeyCode.I));
        OpensInRangeAndClosesOnLeaving<AIInteractions>(() => Click(1));
    }

    static void PicksObject5WhileObject6Shows<T>(Action press) where T : Component, new()
    {
        Engine.Reset();
        GameObject four = Make("4", active: false);
        GameObject five = Make("5", active: false);
        GameObject six = Make("6");
        // The player at 1 is near both NPCs; while object6 is active a press opens object5, and
        // once object6 is hidden a press opens object4.
        Add<T>(Make("interaction"), "object1", Make("npc1"), "object2", Make("npc2"), "object3", Make("player", 1f),
            "object4", four, "object5", five, "object6", six, "IEffect", Sound());
        press();
        Assert.True(five.activeSelf);
        Assert.False(four.activeSelf);
        six.SetActive(false);
        press();
        Assert.True(four.activeSelf);
    }

    [Fact]
    public void Interactions2PickObject5WhileObject6IsActiveElseObject4()
    {
        PicksObject5WhileObject6Shows<Interactions2>(() => Press(KeyCode.I));
        PicksObject5WhileObject6Shows<AIInteractions2>(() => Click(1));
    }

    [Fact]
    public void IKeyShowsObject4InRangeInclusiveOfTheThreshold()
    {
        // The player at 2 from npc2 shows the hint while 2.1 hides it, so a distance of exactly 2
        // counts as in range.
        GameObject player = Make("player", 2f);
        GameObject hint = Make("hint", active: false);
        Add<IKey>(Make("key"), "object1", Make("npc1", 10f), "object2", Make("npc2"), "object3", player, "object4", hint);
        Engine.Step();
        Assert.True(hint.activeSelf);
        player.transform.position = new Vector3(2.1f, 0f, 0f);
        Engine.Step();
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void UnhideUIShowsItsElementNearEitherObjectAndPopsOncePerShowing()
    {
        GameObject near = Make("object2", 1f);
        GameObject element = Make("ui", active: false);
        AudioSource pop = Sound();
        // object2 at 1 is near, so the element shows with one pop; the sound must not restart on
        // the next step while it stays shown, only after it was hidden and shown again.
        Add<UnhideUI>(Make("sign"), "object1", Make("object1", 10f), "object2", near, "uiElement", element, "popEffect", pop);
        Engine.Step();
        Assert.True(element.activeSelf);
        Assert.True(pop.isPlaying);
        pop.Stop();
        Engine.Step();
        Assert.False(pop.isPlaying);
        near.transform.position = new Vector3(5f, 0f, 0f);
        Engine.Step();
        Assert.False(element.activeSelf);
        near.transform.position = Vector3.zero;
        Engine.Step();
        Assert.True(pop.isPlaying);
    }

    static void OpensOnlyInRange<T>(Action press) where T : Component, new()
    {
        Engine.Reset();
        Transform player = Make("player", 5f).transform;
        GameObject[] doors = { Make("4", active: false), Make("5", active: false), Make("6"), Make("7") };
        // object1 is the player; 5 away a press leaves objects 6 and 7 shown, and 2 away a press
        // shows 4 and 5 and hides 6 and 7.
        Add<T>(Make("door"), "object1", player, "object2", Make("other", -5f).transform, "object3", Make("door").transform,
            "object4", doors[0], "object5", doors[1], "object6", doors[2], "object7", doors[3]);
        press();
        Assert.Equal(new[] { false, false, true, true }, Array.ConvertAll(doors, d => d.activeSelf));
        player.position = new Vector3(2f, 0f, 0f);
        press();
        Assert.Equal(new[] { true, true, false, false }, Array.ConvertAll(doors, d => d.activeSelf));
    }

    [Fact]
    public void DoorsOpenOnTheirKeyOnlyInRange()
    {
        OpensOnlyInRange<Door>(() => Press(KeyCode.Return));
        OpensOnlyInRange<AIDoor>(() => Click(1));
    }

    [Fact]
    public void AMissingReferenceLogsAWarningAndDoesNothing()
    {
        GameObject open = Make("4", active: false);
        // object5 to object7 are left unset, so the press should only log the warning and leave
        // object4 hidden.
        Add<Door>(Make("door"), "object1", Make("player").transform, "object2", Make("other").transform, "object3", Make("door").transform, "object4", open);
        Engine.Press(KeyCode.Return);
        Assert.Contains("Warning: One or more objects are not assigned!", Logged(() => Engine.Step()));
        Assert.False(open.activeSelf);
    }
}
