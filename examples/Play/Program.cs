/*
 * The start: does the engine's part for one level scene, built here as its scene file would hold
 * it, then reads commands from standard input, one a line, and prints one line of state after each:
 *   KEY (pressed for one frame), hold KEY SECONDS, wait SECONDS, click BUTTON, say WORD
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Platformer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    public static void Main()
    {
        var ground = new GameObject("Ground");
        ground.transform.position = new Vector3(0f, -1f, 0f);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(40f, 1f);
        Wall(-12f);
        Wall(12f);
        TextMeshProUGUI lifeText = new GameObject("LifeText").AddComponent<TextMeshProUGUI>();
        TextMeshProUGUI cooldownText = new GameObject("CooldownText").AddComponent<TextMeshProUGUI>();
        lifeText.text = "X 3";
        GameObject player1 = Player<PlayerController>("Player", new Vector3(0f, 0f, 0f), lifeText, cooldownText, "start", "stop");
        Engine.SetField(player1.GetComponent<PlayerController>(), "startButton1", MakeButton("start1"));
        TextMeshProUGUI lifeText2 = new GameObject("LifeText2").AddComponent<TextMeshProUGUI>();
        GameObject player2 = Player<PlayerController2>("Player2", new Vector3(-2f, 0f, 0f), lifeText2, cooldownText, "start2", "stop2");
        player2.SetActive(false);
        foreach (MonoBehaviour controller in new MonoBehaviour[] { player1.GetComponent<PlayerController>(), player2.GetComponent<PlayerController2>() })
        {
            Engine.SetField(controller, "mom", player1);
            Engine.SetField(controller, "momGem", Hidden("MomGem", true));
            Engine.SetField(controller, "dad", player2);
            Engine.SetField(controller, "dadGem", Hidden("DadGem", false));
            Engine.SetField(controller, "switchRequest", Hidden("SwitchRequest", false));
        }

        CameraController camera = new GameObject("Main Camera").AddComponent<CameraController>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.object1 = player1.transform;
        camera.object2 = player2.transform;
        camera.offset = new Vector2(2f, 1f);

        Enemy enemy = new GameObject("Enemy") { tag = "Enemy" }.AddComponent<Enemy>();
        enemy.speed = 1f;
        enemy.transform.position = new Vector3(8f, 0f, 0f);
        enemy.gameObject.AddComponent<BoxCollider2D>();
        enemy.gameObject.AddComponent<Rigidbody2D>();

        Life life = new GameObject("Life").AddComponent<Life>();
        life.transform.position = new Vector3(5f, 0f, 0f);
        life.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        life.player1 = player1;
        life.player2 = player2;

        PauseMenu pauseMenu = new GameObject("PauseMenu").AddComponent<PauseMenu>();
        pauseMenu.pauseScreen = Hidden("PauseScreen", false);
        pauseMenu.mainMenu = "MainMenu";
        pauseMenu.levelrestart = "SampleScene";
        Engine.SetField(pauseMenu, "PausedEffect", pauseMenu.gameObject.AddComponent<AudioSource>());
        MakeButton("quit").gameObject.AddComponent<Close>();

        Engine.Step();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "hold" && words.Length == 3)
            {
                KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                Engine.Hold(key);
                Engine.Run(float.Parse(words[2], CultureInfo.InvariantCulture));
                Engine.Release(key);
            }
            else if (words[0] == "wait" && words.Length == 2)
            {
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words[0] == "click" && words.Length == 2 && buttons.TryGetValue(words[1], out Button button))
            {
                if (button.interactable)
                {
                    button.onClick.Invoke();
                }
                Engine.Step();
            }
            else if (words[0] == "say" && words.Length == 2)
            {
                Engine.Hear(words[1]);
                Engine.Step();
            }
            else if (words.Length == 1 && Enum.TryParse(words[0], true, out KeyCode pressed))
            {
                Engine.Press(pressed);
                Engine.Step();
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
                continue;
            }
            PrintState(player1, lifeText, cooldownText, camera);
        }
    }

    static void PrintState(GameObject player, TextMeshProUGUI lifeText, TextMeshProUGUI cooldownText, CameraController camera)
    {
        if (player == null)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "t={0:F2} player=gone timeScale={1} scene={2}", Time.time, Time.timeScale, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
            return;
        }
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "t={0:F2} player={1} velocity={2} lives={3} cooldown={4} state={5} camera={6} timeScale={7} scene={8}",
            Time.time, player.activeSelf ? player.transform.position.ToString() : "hidden", player.GetComponent<Rigidbody2D>().velocity,
            lifeText.text, cooldownText.text, player.GetComponent<Animator>().GetInteger("Player1State"),
            camera ? camera.transform.position.ToString() : "gone", Time.timeScale, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
    }

    // A player as its scene holds it: body, collider, ground check at its feet, sounds, texts, buttons.
    static GameObject Player<T>(string name, Vector3 position, TextMeshProUGUI lifeText, TextMeshProUGUI cooldownText, string start, string stop) where T : MonoBehaviour, new()
    {
        var player = new GameObject(name) { tag = "Player" };
        player.transform.position = position;
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var groundCheck = new GameObject(name + "GroundCheck");
        groundCheck.transform.position = position + new Vector3(0f, -0.5f, 0f);
        groundCheck.transform.SetParent(player.transform);
        T controller = player.AddComponent<T>();
        Engine.SetField(controller, "movingSpeed", 5f);
        Engine.SetField(controller, "movingSpeed1", 3f);
        Engine.SetField(controller, "jumpForce", 7f);
        Engine.SetField(controller, "groundCheck", groundCheck.transform);
        Engine.SetField(controller, "sceneName", "SampleScene");
        foreach (string effect in new[] { "JumpEffect", "InvincibleEffect", "BloodEffect", "HurtEffect", "LifeEffect", "BoomEffect", "SwitchEffect" })
        {
            Engine.SetField(controller, effect, player.AddComponent<AudioSource>());
        }
        Engine.SetField(controller, "lifeText", lifeText);
        Engine.SetField(controller, "cooldownText", cooldownText);
        Engine.SetField(controller, "object1", Hidden(name + "Boom", false));
        Engine.SetField(controller, "deathPlayer", Hidden(name + "DeathEffect", false).AddComponent<ParticleSystem>());
        Engine.SetField(controller, "deathEnemy", Hidden(name + "EnemyDeathEffect", false).AddComponent<ParticleSystem>());
        Engine.SetField(controller, "startButton", MakeButton(start));
        Engine.SetField(controller, "stopButton", MakeButton(stop));
        return player;
    }

    static void Wall(float x)
    {
        var wall = new GameObject("Wall") { tag = "Ground" };
        wall.transform.position = new Vector3(x, 0f, 0f);
        wall.AddComponent<BoxCollider2D>();
    }

    static GameObject Hidden(string name, bool active)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    static Button MakeButton(string name)
    {
        return buttons[name] = new GameObject(name).AddComponent<Button>();
    }
}
