/*
 * Checks pausing through Time.timeScale and scene changes read through ActiveScene, which starts
 * as SampleScene in each test. A load is checked after the Engine.Step that follows the call, and
 * timed loads are checked just before and just after their delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class PauseAndSceneTests : EngineTest
{
    static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    [Fact]
    public void PauseMenuTogglesOnEscapeAndItsButtonsLoadScenesUnpaused()
    {
        GameObject screen = Make("screen", active: false);
        AudioSource sound = Sound();
        PauseMenu menu = Add<PauseMenu>(Make("menu"), "pauseScreen", screen, "PausedEffect", sound, "mainMenu", "Menu", "levelrestart", "Level1");
        // One Escape press over two steps should toggle only once, leaving the game paused with
        // timeScale 0 and PausedEffect playing; the next Escape resumes.
        Press(KeyCode.Escape, 2);
        Assert.True(screen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(sound.isPlaying);
        Press(KeyCode.Escape);
        Assert.False(screen.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // Pausing again before MainMenu means the timeScale of 1 afterwards shows that the menu
        // button unpauses.
        menu.PauseUnpause();
        menu.MainMenu();
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Menu", ActiveScene);
        // A second menu with only levelrestart set is enough for LevelRestart.
        Add<PauseMenu>(Make("menu"), "levelrestart", "Level1").LevelRestart();
        Engine.Step();
        Assert.Equal("Level1", ActiveScene);
    }

    [Fact]
    public void AIRequestPausesOnceItsTargetShowsAndAIRequestedUnpauses()
    {
        GameObject request = Make("request", active: false);
        Button resume = Button();
        Add<AIRequest>(Make("ai"), "targetObject", request);
        Add<AIRequested>(Make("resume"), "unpauseButton", resume);
        // Time keeps running while the target is hidden and stops on the step after it shows; the
        // resume button restores 1.
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
        request.SetActive(true);
        Engine.Step();
        Assert.Equal(0f, Time.timeScale);
        resume.onClick.Invoke();
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SceneChangeSceneLoadsAtNormalSpeed()
    {
        // Starting from timeScale 0 shows that ChangeScene restores normal speed as it loads.
        Time.timeScale = 0f;
        Add<Scene>(Make("scene"), "sceneName", "Level2").ChangeScene();
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Level2", ActiveScene);
    }

    [Fact]
    public void SceneAutoChangeLoadsAfterItsDelay()
    {
        Add<SceneAutoChange>(Make("auto"), "sceneName", "Level2", "delay", 1f);
        Engine.Run(0.9f);
        Assert.Equal("SampleScene", ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("Level2", ActiveScene);
    }

    [Fact]
    public void VideoPlayerControllerLoadsTheNextSceneWhenTheVideoEnds()
    {
        VideoPlayer video = Make("video").AddComponent<VideoPlayer>();
        // With a 2-second video the next scene is expected between 1.9 and 2.1 seconds.
        video.length = 2.0;
        Add<VideoPlayerController>(Make("controller"), "videoPlayer", video, "nextSceneName", "Level1");
        Engine.Run(1.9f);
        Assert.Equal("SampleScene", ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("Level1", ActiveScene);
    }

    [Fact]
    public void CloseButtonQuitsTheApplication()
    {
        Button quit = Button();
        // Close sits on the button's own object and has no fields set.
        quit.gameObject.AddComponent<Close>();
        Engine.Step();
        quit.onClick.Invoke();
        Assert.True(Engine.HasQuit);
    }
}
