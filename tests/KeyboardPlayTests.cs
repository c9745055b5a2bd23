/*
 * Plays a PlayerController through keyboard input, a timed arrow hold, Space on and off the
 * ground, and Z for invincibility, checking position, Player1State, jump velocity and the
 * cooldownText countdown. The steps run in sequence on one player, so each part starts from the
 * state the previous one left.
 */
using Platformer;
using TMPro;
using UnityEngine;
using Xunit;

public class KeyboardPlayTests : EngineTest
{
    [Fact]
    public void PlayerControllerMovesJumpsWhenGroundedAndCountsDownInvincibility()
    {
        PlayerController player = Player<PlayerController>();
        Animator animator = player.GetComponent<Animator>();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();

        Hold(KeyCode.RightArrow, 0.5f);
        Assert.Equal(2.5f, player.transform.position.x, 2);
        Assert.Equal(1, animator.GetInteger("Player1State"));

        Press(KeyCode.Space);
        Assert.True(body.velocity.y > 0f);
        Assert.True(Field<AudioSource>(player, "JumpEffect").isPlaying);

        body.velocity = Vector2.zero;
        // Lifted to y 3 with zero velocity the player is off the ground, so Space must not jump
        // and the state should read 2.
        player.transform.position = new Vector3(0f, 3f, 0f);
        Press(KeyCode.Space);
        Assert.Equal(0f, body.velocity.y);
        Assert.Equal(2, animator.GetInteger("Player1State"));

        Press(KeyCode.Z);
        TextMeshProUGUI cooldown = Field<TextMeshProUGUI>(player, "cooldownText");
        Assert.Equal("2s", cooldown.text);
        Engine.Run(2f);
        Assert.Equal("Ready !!", cooldown.text);
    }
}
