// Test helpers: each test starts from an empty scene and builds its objects as a scene file would.
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test class here. xUnit builds a new instance for each fact, so the constructor's
/// reset gives each one an empty scene; the assembly setting above keeps facts from running side by
/// side, since the engine and PlayerPrefs are shared static state.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
    }

    protected static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged", bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0f);
        // The position is applied first, so objects made with active false are placed before being
        // deactivated.
        gameObject.SetActive(active);
        return gameObject;
    }

    // Adds a component and sets its fields by name, as the inspector does.
    protected static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        // fields alternates names and values, so its length must be even; an odd count indexes
        // past the end on the last name.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Engine.SetField(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// Reads a field by name, so tests can reach the wiring set through Add or Player, such as
    /// lifeText or HurtEffect.
    /// </summary>
    protected static T Field<T>(object target, string name) => Engine.GetField<T>(target, name);

    protected static BoxCollider2D Box(GameObject gameObject, float width = 1f, float height = 1f, bool trigger = false)
    {
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    protected static AudioSource Sound() => Make("sound").AddComponent<AudioSource>();
    protected static TextMeshProUGUI Text() => Make("text").AddComponent<TextMeshProUGUI>();
    protected static Button Button() => Make("button").AddComponent<Button>();

    protected static void Press(KeyCode key, int frames = 1)
    {
        // Engine.Press is called once before the steps; frames only sets how many steps follow it.
        Engine.Press(key);
        for (int i = 0; i < frames; i++)
        {
            Engine.Step();
        }
    }

    protected static void Hold(KeyCode key, float seconds)
    {
        // The key is held for the whole run and released afterwards, so at movingSpeed 5 a
        // 0.5-second hold moves a player 2.5.
        Engine.Hold(key);
        Engine.Run(seconds);
        Engine.Release(key);
    }

    protected static void Click(int mouseButton)
    {
        Engine.Click(mouseButton);
        Engine.Step();
    }

    protected static string Logged(Action action)
    {
        // Output is redirected into a buffer while action runs and restored in finally, so a
        // throwing action cannot leave Console.Out pointing at the buffer; the text is returned
        // only when action completes.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    // A player on the ground, wired as the level scene wires PlayerController, PlayerController2 or PlayerCopy.
    protected static T Player<T>(float x = 0f) where T : MonoBehaviour, new()
    {
        // The ground is a 40-wide box at y -1 with its top at -0.5, level with the bottom of the
        // player's unit box and with the groundCheck child.
        Box(Make("ground", 0f, -1f), 40f, 1f);
        GameObject player = Make("player", x, 0f, "Player");
        Box(player);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        GameObject feet = Make("groundCheck", x, -0.5f);
        feet.transform.SetParent(player.transform);
        T controller = player.AddComponent<T>();
        // Names and values alternate as for Add; each sound, text, button and particle system is a
        // separate object, so a test can check one, such as HurtEffect, apart from the rest.
        var fields = new object[]
        {
            "movingSpeed", 5f, "movingSpeed1", 3f, "jumpForce", 7f, "groundCheck", feet.transform, "sceneName", "Level1",
            "JumpEffect", Sound(), "InvincibleEffect", Sound(), "BloodEffect", Sound(), "HurtEffect", Sound(),
            "LifeEffect", Sound(), "BoomEffect", Sound(), "SwitchEffect", Sound(), "lifeText", Text(), "cooldownText", Text(),
            "object1", Make("boom", active: false), "switchRequest", Make("request", active: false),
            "mom", Make("mom"), "momGem", Make("momGem"), "dad", Make("dad", active: false), "dadGem", Make("dadGem", active: false),
            "deathPlayer", Make("deathPlayer").AddComponent<ParticleSystem>(), "deathEnemy", Make("deathEnemy").AddComponent<ParticleSystem>(),
            "startButton", Button(), "startButton1", Button(), "stopButton", Button(),
        };
        for (int i = 0; i < fields.Length; i += 2)
        {
            // SetField throws MissingFieldException for a name the controller lacks; catching it
            // per field lets the remaining fields still be set.
            try
            {
                Engine.SetField(controller, (string)fields[i], fields[i + 1]);
            }
            catch (MissingFieldException)
            {
                // PlayerCopy has no voice moves, switch or stop button.
            }
        }
        Engine.Step();
        return controller;
    }
}
