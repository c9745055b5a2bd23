/*
 * Drives Program.Main end to end with a command script on standard input and checks the logged
 * lines: position, jump velocity, cooldowns, the speech start line and the final position, eight
 * lines in all.
 */
using System;
using System.IO;
using Xunit;

public class PlayTests : EngineTest
{
    [Fact]
    public void TheStartPlaysTheReadmeSampleOneStateLineACommand()
    {
        TextReader input = Console.In;
        Console.SetIn(new StringReader("hold RightArrow 0.5\nSpace\nZ\nwait 1\nclick start\nsay left\nwait 0.5\n"));
        string[] lines;
        try
        {
            lines = Logged(Program.Main).Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }
        finally
        {
            // Restoring the console reader in finally keeps the script from reaching other tests
            // even when Main throws.
            Console.SetIn(input);
        }
        Assert.Contains("player=(2.50, 0.00, 0.00)", lines[0]);
        Assert.Contains("velocity=(0.00, 7.00)", lines[1]);
        Assert.Contains("cooldown=2s", lines[2]);
        Assert.Contains("cooldown=1s", lines[3]);
        Assert.StartsWith("Speech recognition started.", lines[4]);
        Assert.Contains("player=(0.95, 0.00, 0.00)", lines[7]);
        Assert.Equal(8, lines.Length);
    }
}
