/*
 * Checks the voice-controlled player scripts. Keywords reach PlayerController, PlayerController2
 * and PlayerCopy only after a start button is clicked. They then walk, jump, punch or switch.
 * SpeechRecognition logs a simulated key press for its keyword once started.
 */
using Platformer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VoicePlayTests : EngineTest
{
    [Fact]
    public void PlayerControllerWalksByVoiceOnlyWhileListening()
    {
        PlayerController player = Player<PlayerController>();
        Button start = Field<Button>(player, "startButton");
        Engine.Hear("right");
        Engine.Run(0.5f);
        // Before any start button is clicked, a heard keyword is ignored, so the player stays at x
        // 0.
        Assert.Equal(0f, player.transform.position.x);

        // startButton1 also starts listening, and it leaves startButton non-interactable.
        Field<Button>(player, "startButton1").onClick.Invoke();
        Assert.False(start.interactable);
        Engine.Hear("right");
        Engine.Run(1f);
        // Voice walking runs at 3 units per second, so one second of "right" reaches x 3 with
        // Player1State 1.
        Assert.Equal(3f, player.transform.position.x, 1);
        Assert.Equal(1, player.GetComponent<Animator>().GetInteger("Player1State"));
        Engine.Hear("left");
        Engine.Run(1f);
        Assert.Equal(0f, player.transform.position.x, 1);
        // "left" walks back the same 3 units and flips localScale.x to face left.
        Assert.Equal(-1f, player.transform.localScale.x);
        Engine.Hear("stop");
        Engine.Run(0.5f);
        Assert.Equal(0f, player.transform.position.x, 1);
        Assert.Equal(0, player.GetComponent<Animator>().GetInteger("Player1State"));

        // stopButton ends listening and re-enables startButton; the later "right" is ignored, and
        // the arrow key alone moves the player from 0 to 5 in one second.
        Field<Button>(player, "stopButton").onClick.Invoke();
        Assert.True(start.interactable);
        Engine.Hear("right");
        Hold(KeyCode.RightArrow, 1f);
        Assert.Equal(5f, player.transform.position.x, 1);
    }

    [Fact]
    public void SpokenJumpNeedsGroundAndPunchStartsInvincibility()
    {
        PlayerController player = Player<PlayerController>();
        Field<Button>(player, "startButton").onClick.Invoke();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Engine.Hear("jump");
        // The jump applies as soon as the keyword is heard; after the player is lifted to y 3 and
        // stepped, a second "jump" leaves the vertical velocity at 0.
        Assert.Equal(7f, body.velocity.y);
        body.velocity = Vector2.zero;
        player.transform.position = new Vector3(0f, 3f, 0f);
        Engine.Step();
        Engine.Hear("jump");
        Assert.Equal(0f, body.velocity.y);

        Engine.Hear("punch");
        Engine.Step();
        Assert.True(Field<AudioSource>(player, "InvincibleEffect").isPlaying);
        Assert.Equal(3, player.GetComponent<Animator>().GetInteger("Player1State"));
        // A punch sets state 3, plays InvincibleEffect and shows a 2s cooldown.
        Assert.Equal("2s", Field<TextMeshProUGUI>(player, "cooldownText").text);
    }

    [Fact]
    public void SpokenSwitchPausesTogglesObjectsAndSwitchesTheCamera()
    {
        CameraController camera = Add<CameraController>(Make("camera"), "object1", Make("a").transform, "object2", Make("b", 10f).transform);
        PlayerController player = Player<PlayerController>();
        player.startButton.onClick.Invoke();
        GameObject[] toggled = { player.switchRequest, player.mom, player.momGem, player.dad, player.dadGem };
        bool[] before = System.Array.ConvertAll(toggled, o => o.activeSelf);

        Engine.Hear("switch");
        // The first "switch" pauses time, moves the camera to target b and flips all five objects;
        // the second undoes each change.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(10f, camera.transform.position.x);
        Assert.All(System.Linq.Enumerable.Range(0, toggled.Length), i => Assert.NotEqual(before[i], toggled[i].activeSelf));
        Engine.Hear("switch");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, camera.transform.position.x);
        Assert.Equal(before, System.Array.ConvertAll(toggled, o => o.activeSelf));
    }

    [Fact]
    public void PlayerController2WalksByVoiceWithItsOwnState()
    {
        PlayerController2 player = Player<PlayerController2>();
        player.startButton.onClick.Invoke();
        Engine.Hear("right");
        Engine.Run(1f);
        Assert.Equal(3f, player.transform.position.x, 1);
        // PlayerController2 writes its walk state to Player2State rather than Player1State.
        Assert.Equal(1, player.GetComponent<Animator>().GetInteger("Player2State"));
    }

    [Fact]
    public void PlayerCopyJumpsOnItsKeywordWhenGrounded()
    {
        PlayerCopy player = Player<PlayerCopy>();
        player.startButton.onClick.Invoke();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Engine.Hear("jump");
        Assert.Equal(7f, body.velocity.y);
        Assert.True(Field<AudioSource>(player, "JumpEffect").isPlaying);
        body.velocity = Vector2.zero;
        player.transform.position = new Vector3(0f, 3f, 0f);
        Engine.Step();
        Engine.Hear("jump");
        Assert.Equal(0f, body.velocity.y);
    }

    [Fact]
    public void SpeechRecognitionLogsTheKeyPressForItsKeywordOnceStarted()
    {
        SpeechRecognition speech = Add<SpeechRecognition>(Make("speech"), "startButton", Button());
        Engine.Step();
        // Before its start button is clicked, the keyword logs nothing.
        Assert.Equal("", Logged(() => Engine.Hear("jump")));
        speech.startButton.onClick.Invoke();
        Assert.Contains("Simulated key press: Space", Logged(() => Engine.Hear("jump")));
    }
}
