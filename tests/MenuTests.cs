/*
 * Exercises menu components directly: level saving in PlayerPrefs under UnlockLevel, LevelMenu
 * button states, the Password check and DropdownSample's label. Most calls go straight to public
 * methods or to button onClick handlers, with an engine step only where a component must run
 * first.
 */
using Platformer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void UnlockLevelsSaveTheirLevelAndDeleteIt()
    {
        // The three unlock classes are expected to leave 2, 3 and 4 in turn, and DeleteSavedLevel
        // removes the key, so the default 0 is read back.
        Make("a").AddComponent<UnlockLevel>().IncreaseAndSaveLevel();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevel", 0));
        Make("b").AddComponent<UnlockLevel1>().IncreaseAndSaveLevel();
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevel", 0));
        Make("c").AddComponent<UnlockLevel2>().IncreaseAndSaveLevel();
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockLevel", 0));
        Make("d").AddComponent<UnlockLevel1>().DeleteSavedLevel();
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel", 0));
    }

    [Fact]
    public void LevelMenuEnablesExactlyTheUnlockedLevels()
    {
        // With no saved level, only the first of three buttons should be interactable.
        PlayerPrefs.DeleteKey("UnlockLevel");
        Button[] buttons = { Button(), Button(), Button() };
        Add<LevelMenu>(Make("menu"), "buttons", buttons);
        Engine.Step();
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(buttons, b => b.interactable));
    }

    [Fact]
    public void PasswordOpensOnTheCorrectTextAndSoundsWrongOtherwise()
    {
        TMP_InputField input = Make("input").AddComponent<TMP_InputField>();
        Button check = Button();
        GameObject open = Make("open", active: false);
        GameObject closed = Make("closed");
        AudioSource wrong = Sound();
        Add<Password>(Make("password"), "inputField", input, "button", check, "object1", open, "object2", closed, "wrongSound", wrong);
        Engine.Step();
        // PUR is a prefix of the accepted PURE and must still fail, playing wrongSound and leaving
        // object1 hidden.
        input.text = "PUR";
        check.onClick.Invoke();
        Assert.True(wrong.isPlaying);
        Assert.False(open.activeSelf);
        input.text = "PURE";
        check.onClick.Invoke();
        Assert.True(open.activeSelf);
        Assert.False(closed.activeSelf);
    }

    [Fact]
    public void DropdownSampleWritesBothValuesOrAnError()
    {
        TextMeshProUGUI label = Text();
        TMP_Dropdown without = Make("without").AddComponent<TMP_Dropdown>();
        TMP_Dropdown with = Make("with").AddComponent<TMP_Dropdown>();
        DropdownSample sample = Add<DropdownSample>(Make("sample"), "text", label, "dropdownWithoutPlaceholder", without, "dropdownWithPlaceholder", with);
        // 2 on the dropdown without placeholder and the default 0 on the other give 2 - 0; -1 on
        // the placeholder dropdown gives the error instead.
        without.value = 2;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 0", label.text);
        with.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", label.text);
    }
}
