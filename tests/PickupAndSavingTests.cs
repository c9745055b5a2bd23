/*
 * Checks pickups and checkpoint saving: Life raising both players' lives, ItemCollect counting
 * Reward touches and swapping objects at its goal, and Checkpoint writing scene and position to
 * PlayerPrefs. Touches come from overlapping boxes placed before a step, and saved values are read
 * back with defaults, so a missing key shows as empty or zero.
 */
using Platformer;
using TMPro;
using UnityEngine;
using Xunit;

public class PickupAndSavingTests : EngineTest
{
    [Fact]
    public void LifeGivesBothPlayersALifeWhenEitherTouchesIt()
    {
        PlayerController first = Player<PlayerController>();
        PlayerController2 second = Player<PlayerController2>(10f);
        // The pickup at 10.5 overlaps only the second player at 10, yet both players should go
        // from 3 lives to X 4.
        GameObject pickup = Make("life", 10.5f);
        Box(pickup, trigger: true);
        Add<Life>(pickup, "player1", first.gameObject, "player2", second.gameObject);
        Engine.Run(0.1f);
        Assert.All(new MonoBehaviour[] { first, second }, player =>
        {
            Assert.Equal("X 4", Field<TextMeshProUGUI>(player, "lifeText").text);
            Assert.True(Field<AudioSource>(player, "LifeEffect").isPlaying);
        });
        Assert.True(pickup == null);
    }

    [Fact]
    public void ItemCollectCountsRewardsAndSwapsObjectsAtExactlyTheGoal()
    {
        GameObject hide = Make("hide");
        GameObject show = Make("show", active: false);
        TextMeshProUGUI points = Text();
        GameObject collector = Make("collector");
        Box(collector, trigger: true);
        Add<ItemCollect>(collector, "pointText", points, "CollectEffect", Sound(), "objectToHide", hide, "objectToShow", show, "pointsToShowObject", 2);
        // Three rewards in turn, each at 0.5 overlapping the collector, with two steps each to be
        // touched and destroyed; only the second, reaching pointsToShowObject 2 exactly, shows
        // objectToShow, and both objects are reset after each round.
        for (int i = 1; i <= 3; i++)
        {
            GameObject reward = Make("reward", 0.5f, 0f, "Reward");
            Box(reward);
            Engine.Step();
            Engine.Step();
            Assert.True(reward == null);
            Assert.Equal("X " + i, points.text);
            Assert.Equal(i == 2, show.activeSelf);
            show.SetActive(false);
            hide.SetActive(true);
        }
    }

    [Fact]
    public void CheckpointSavesSceneAndPositionOnLeftShiftOnlyWhileThePlayerIsInside()
    {
        PlayerPrefs.DeleteKey("SavedScene");
        GameObject checkpoint = Make("checkpoint", 5f, 1f);
        Box(checkpoint, trigger: true);
        checkpoint.AddComponent<Checkpoint>();
        GameObject player = Make("player", 0f, 0f, "Player");
        Box(player);
        // The player at 0 is outside the checkpoint box at 5, so LeftShift must save nothing.
        Press(KeyCode.LeftShift);
        Assert.Equal("", PlayerPrefs.GetString("SavedScene", ""));

        player.transform.position = new Vector3(5f, 0f, 0f);
        Engine.Step();
        Press(KeyCode.LeftShift);
        Assert.Equal("SampleScene", PlayerPrefs.GetString("SavedScene", ""));
        // The saved position is the checkpoint's 5 and 1, not the player's 5 and 0.
        Assert.Equal(5f, PlayerPrefs.GetFloat("PlayerPosX", 0f));
        Assert.Equal(1f, PlayerPrefs.GetFloat("PlayerPosY", 0f));

        PlayerPrefs.DeleteKey("SavedScene");
        // Moving out and stepping before the press checks that the checkpoint notices the player
        // leaving.
        player.transform.position = Vector3.zero;
        Engine.Step();
        Press(KeyCode.LeftShift);
        Assert.Equal("", PlayerPrefs.GetString("SavedScene", ""));
    }
}
