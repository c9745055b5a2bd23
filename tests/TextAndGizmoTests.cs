/*
 * Checks text effects and editor gizmos. TextChange types each word letter by letter and cycles
 * through its list. WaveText wraps each letter in a voffset tag whose value changes between steps.
 * Three ranged scripts each draw one green wire sphere sized to their range.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using Xunit;

public class TextAndGizmoTests : EngineTest
{
    [Fact]
    public void TextChangeTypesEachWordLetterByLetterAndCyclesTheWords()
    {
        TextMeshProUGUI text = Text();
        Add<TextChange>(text.gameObject, "words", new[] { "ab", "cd" }, "animationDuration", 0.5f, "changeInterval", 1f);
        Engine.Step();
        // The first step shows one letter, and with animationDuration 0.5 both letters are shown
        // by 0.3 s.
        Assert.Equal("a", text.text);
        Engine.Run(0.3f);
        Assert.Equal("ab", text.text);
        Engine.Run(0.7f);
        // Near one second, changeInterval passes and the next word starts from its first letter;
        // by about 2.3 s the list has wrapped back to "ab".
        Assert.Equal("c", text.text);
        Engine.Run(1.3f);
        Assert.Equal("ab", text.text);
    }

    [Fact]
    public void WaveTextWrapsEveryLetterInAnOffsetThatChangesOverTime()
    {
        TextMeshProUGUI text = Text();
        text.text = "ab";
        Add<WaveText>(text.gameObject, "waveSpeed", 0.5f);
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German culture writes decimals with a comma; the finally puts the previous culture back
        // for the other tests.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Engine.Step();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        // The offsets keep a decimal point whatever the culture.
        Assert.Matches(@"^<voffset=-?[\d.]+>a</voffset><voffset=-?[\d.]+>b</voffset>$", text.text);
        string first = text.text;
        Engine.Step();
        Assert.NotEqual(first, text.text);
    }

    [Fact]
    public void RangedScriptsDrawAGreenWireSphereOfTheirRangeWhenSelected()
    {
        GameObject block = Make("block", 1f);
        Add<BlockRocket>(block, "proximityRange", 2f);
        GameObject follower = Make("follower", 2f);
        Add<EnemyFollowPlayer>(follower, "lineOfSight", 3f);
        GameObject spike = Make("spike", 3f);
        Add<Spike>(spike, "lineOfSight", 4f);
        // Each tuple is colour, centre and radius: the object's position and its range field, with
        // exactly one sphere per object.
        Assert.Equal((Color.green, new Vector3(1f, 0f, 0f), 2f), Assert.Single(Engine.DrawGizmos(block)));
        Assert.Equal((Color.green, new Vector3(2f, 0f, 0f), 3f), Assert.Single(Engine.DrawGizmos(follower)));
        Assert.Equal((Color.green, new Vector3(3f, 0f, 0f), 4f), Assert.Single(Engine.DrawGizmos(spike)));
    }
}
