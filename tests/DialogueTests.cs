/*
 * Checks the dialogue scripts that step through sentences on a key press or a click and then swap
 * images, load a scene, or close and rewind their panel. Generic helpers run one scenario against
 * several scripts. Each helper starts with Engine.Reset because one fact calls it once per script
 * type. Dialogue<T> sets textMeshPro and sentences after Add and steps once, so the first sentence
 * is on screen before any press.
 */
using System;
using DialogueEditor;
using TMPro;
using UnityEngine;
using Xunit;

public class DialogueTests : EngineTest
{
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // Every dialogue here has the sentences "a", "b" and "c".
    static TextMeshProUGUI Dialogue<T>(params object[] fields) where T : Component, new()
    {
        TextMeshProUGUI text = Text();
        T dialogue = Add<T>(Make("dialogue"), fields);
        Engine.SetField(dialogue, "textMeshPro", text);
        Engine.SetField(dialogue, "sentences", new[] { "a", "b", "c" });
        Engine.Step();
        Assert.Equal("a", text.text);
        return text;
    }

    // The press after the last sentence swaps the images; the next one swaps them back.
    static void SwapsImagesAtTheEnd<T>(Action press) where T : Component, new()
    {
        Engine.Reset();
        GameObject image1 = Make("image1");
        GameObject image2 = Make("image2", active: false);
        AudioSource sound = Sound();
        TextMeshProUGUI text = Dialogue<T>("uiImage1", image1, "uiImage2", image2, "ConversationEffect", sound);
        GameObject[] images = { image1, image2 };
        press();
        Assert.Equal("b", text.text);
        // A press that advances the text is expected to play ConversationEffect.
        Assert.True(sound.isPlaying);
        press();
        Assert.Equal("c", text.text);
        // Reaching the last sentence does not yet swap the images.
        Assert.Equal(new[] { true, false }, Array.ConvertAll(images, i => i.activeSelf));
        press();
        Assert.Equal(new[] { false, true }, Array.ConvertAll(images, i => i.activeSelf));
        press();
        Assert.Equal(new[] { true, false }, Array.ConvertAll(images, i => i.activeSelf));
        // The text stays on the last sentence through both swaps.
        Assert.Equal("c", text.text);
    }

    [Fact]
    public void ConversationsAdvanceOnTheirKeyAndSwapTheImagesAtTheEnd()
    {
        SwapsImagesAtTheEnd<Conversation>(() => Press(KeyCode.I));
        SwapsImagesAtTheEnd<AIConversation>(() => Click(1));
        SwapsImagesAtTheEnd<StoryConversations>(() => Press(KeyCode.Q));
    }

    // Two presses reach the last sentence, then one more loads the scene.
    static void LoadsTheSceneAfterTheLastSentence<T>(Action press, params object[] fields) where T : Component, new()
    {
        Engine.Reset();
        TextMeshProUGUI text = Dialogue<T>(fields);
        press();
        press();
        Assert.Equal("c", text.text);
        // The scene stays SampleScene while sentences remain. Only the press after c changes it.
        Assert.Equal("SampleScene", Scene);
        press();
        Assert.Equal("Next", Scene);
    }

    [Fact]
    public void EndingDialoguesLoadTheirSceneAfterTheLastSentence()
    {
        LoadsTheSceneAfterTheLastSentence<EndConversation>(() => Press(KeyCode.I), "sceneToLoad", "Next", "ConversationEffect", Sound());
        LoadsTheSceneAfterTheLastSentence<StoryEndConversation>(() => Press(KeyCode.Space), "sceneToLoad", "Next", "ConversationEffect", Sound());
        // The chat variants take sceneName and a uiImage panel instead of sceneToLoad and a sound.
        LoadsTheSceneAfterTheLastSentence<EndInter_Chat>(() => Press(KeyCode.I), "sceneName", "Next", "uiImage", Make("panel"));
        LoadsTheSceneAfterTheLastSentence<AIEndInter_Chat>(() => Click(1), "sceneName", "Next", "uiImage", Make("panel"));
    }

    static void ClosesThePanelAndRewinds<T>(Action press) where T : Component, new()
    {
        Engine.Reset();
        GameObject panel = Make("panel");
        TextMeshProUGUI text = Dialogue<T>("uiImage", panel);
        press();
        press();
        Assert.Equal("c", text.text);
        press();
        Assert.False(panel.activeSelf);
        // Besides hiding the panel, the third press rewinds the text to the first sentence.
        Assert.Equal("a", text.text);
    }

    [Fact]
    public void InterChatsCloseThePanelAfterTheLastSentenceAndRewind()
    {
        ClosesThePanelAndRewinds<Inter_Chat>(() => Press(KeyCode.I));
        ClosesThePanelAndRewinds<AIInter_Chat>(() => Click(1));
    }

    static void LogsAnErrorWithoutTextOrSentences<T>() where T : Component, new()
    {
        Engine.Reset();
        Add<T>(Make("chat"), "textMeshPro", Text(), "sentences", new string[0]);
        // This chat has text but an empty sentence array, so its start-up step logs the missing
        // sentences.
        Assert.Contains("Error: No sentences to display!", Logged(() => Engine.Step()));
        Add<T>(Make("chat"), "sentences", new[] { "a" });
        // The second chat has a sentence but no textMeshPro. Contains allows other messages in the
        // same step's log.
        Assert.Contains("Error: TextMeshPro component not assigned!", Logged(() => Engine.Step()));
    }

    [Fact]
    public void ChatsLogAnErrorWithoutTextOrSentences()
    {
        LogsAnErrorWithoutTextOrSentences<Inter_Chat>();
        LogsAnErrorWithoutTextOrSentences<AIInter_Chat>();
        LogsAnErrorWithoutTextOrSentences<EndInter_Chat>();
        LogsAnErrorWithoutTextOrSentences<AIEndInter_Chat>();
    }

    [Fact]
    public void BotConversationStartsItsConversationInTheManager()
    {
        Make("manager").AddComponent<ConversationManager>();
        NPCConversation conversation = Make("npc").AddComponent<NPCConversation>();
        BotConversation bot = Add<BotConversation>(Make("bot"), "myConversation", conversation);
        Engine.Step();
        // After the step, Conversation() must hand myConversation to the manager's Instance as its
        // current conversation.
        bot.Conversation();
        Assert.Same(conversation, ConversationManager.Instance.currentConversation);
    }
}
