/*
 * Checks what happens when a tagged object touches a player built by Player: lives shown as X n in
 * lifeText, knockback velocity, sounds, and a scene load after the last life. Hit places a unit
 * box with the given tag at x and steps once; tests then either destroy it or keep it to see
 * whether the player destroyed it. Lives start at 3, as the first hit shows X 2.
 */
using Platformer;
using TMPro;
using UnityEngine;
using Xunit;

public class HitsAndLivesTests : EngineTest
{
    static GameObject Hit(string tag, float x)
    {
        GameObject hitter = Make(tag, x, 0f, tag);
        Box(hitter);
        Engine.Step();
        return hitter;
    }

    [Fact]
    public void EnemyTakesALifeAndKnocksThePlayerAwayUnlessInvincible()
    {
        PlayerController player = Player<PlayerController>();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        TextMeshProUGUI lives = Field<TextMeshProUGUI>(player, "lifeText");
        // An enemy at 0.8, right of the player, should push it left at -6, and one at -0.8 pushes
        // it right at 6; destroying each hitter stops it touching again on later steps.
        Object.Destroy(Hit("Enemy", 0.8f));
        Assert.Equal("X 2", lives.text);
        Assert.Equal(-6f, body.velocity.x);
        Assert.True(Field<AudioSource>(player, "HurtEffect").isPlaying);
        Object.Destroy(Hit("Enemy", -0.8f));
        Assert.Equal("X 1", lives.text);
        Assert.Equal(6f, body.velocity.x);

        // After Z, an enemy touch should take no life, be destroyed within two steps and play
        // BloodEffect.
        Press(KeyCode.Z);
        GameObject enemy = Hit("Enemy", 0.8f);
        Engine.Step();
        Assert.True(enemy == null);
        Assert.Equal("X 1", lives.text);
        Assert.True(Field<AudioSource>(player, "BloodEffect").isPlaying);
    }

    [Fact]
    public void RocketShowsObject1ForASecondAndAHalfAndSurikenTakesALife()
    {
        PlayerController player = Player<PlayerController>();
        // The rocket is not destroyed by the test; the player's hit should remove it and show
        // object1 for about 1.5 seconds, still visible at 1.4 and gone by 1.6.
        GameObject rocket = Hit("Rocket", 0.5f);
        Assert.Equal("X 2", Field<TextMeshProUGUI>(player, "lifeText").text);
        Assert.True(rocket == null);
        Assert.True(player.object1.activeSelf);
        Engine.Run(1.4f);
        Assert.True(player.object1.activeSelf);
        Engine.Run(0.2f);
        Assert.False(player.object1.activeSelf);

        Hit("Suriken", 0.5f);
        Assert.Equal("X 1", Field<TextMeshProUGUI>(player, "lifeText").text);

        // A rocket with RocketSmoke still hides its smoke after the player's hit.
        GameObject smoke = Make("smoke", active: false);
        // The trigger box is added before RocketSmoke and a solid box after it; one step shows the
        // smoke, and after 1.5 seconds the smoke is hidden and the rocket destroyed.
        GameObject smokeRocket = Make("rocket", 0.5f, 0f, "Rocket");
        Box(smokeRocket, trigger: true);
        Add<RocketSmoke>(smokeRocket, "object1", smoke, "rocketExplosionEffect", Make("explosion"));
        Box(smokeRocket);
        Engine.Step();
        Assert.True(smoke.activeSelf);
        Engine.Run(1.5f);
        Assert.False(smoke.activeSelf);
        Assert.True(smokeRocket == null);
    }

    [Fact]
    public void LastLifeHidesThePlayerAndLoadsTheSceneTwoSecondsLater()
    {
        PlayerController player = Player<PlayerController>();
        // Three suriken hits take lives from 3 to 0; the player is hidden at once, and the scene
        // named by sceneName replaces SampleScene between 1.9 and 2.1 seconds later.
        for (int i = 0; i < 3; i++)
        {
            Object.Destroy(Hit("Suriken", 0.5f));
        }
        Assert.False(player.gameObject.activeSelf);
        Engine.Run(1.9f);
        Assert.Equal("SampleScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Level1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerController2TakesTheSameHit()
    {
        PlayerController2 second = Player<PlayerController2>();
        Hit("Enemy", 0.8f);
        Assert.Equal("X 2", Field<TextMeshProUGUI>(second, "lifeText").text);
        Assert.Equal(-6f, second.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void PlayerCopyTakesTheSameHit()
    {
        // PlayerCopy lacks some of the fields Player tries to set, yet the hit should work as it
        // does for the other controllers.
        PlayerCopy copy = Player<PlayerCopy>();
        Hit("Enemy", -0.8f);
        Assert.Equal("X 2", Field<TextMeshProUGUI>(copy, "lifeText").text);
        Assert.Equal(6f, copy.GetComponent<Rigidbody2D>().velocity.x);
    }
}
