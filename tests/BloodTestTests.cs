/*
 * Drives the blood-test stage through Game.Run from a save that already opens stage three, then
 * checks what was printed after chosen commands. The first test goes from dropper to microscope
 * and into the report scene. The second opens the report directly to check its timed done button
 * and OK.
 */
using System.Linq;
using Xunit;

public class BloodTestTests
{
    /// <summary>
    /// These are space-separated key=value pairs. LevelAchieved 6 and stagesUnlocked_c1 2 are the
    /// values the tests expect to become 7 and 3.
    /// </summary>
    const string Stage3 = "Accepted=1 Ad=1 stagesUnlocked_c1=2 LevelAchieved=6 TargetLevel=8";
    static readonly string[] ToStage3 = { "click PlayBtn", "click 1", "click 3" };

    [Fact]
    public void BloodTestPlayThroughOpensTheReport()
    {
        string output = Game.Run(Game.NewSave(Stage3), ToStage3.Concat(new[] {
            "wait 2", "show SamplePointer", "drag Dropper SamplePointer", "show DropperBlood", "wait 3", "show BloodSample", "show Dropper",
            "drag Dropper PlateTarget", "show Smear", "wait 3", "show Dropper", "show Microscope",
            "show Hand", "wait 0.5", "show Hand", "drag GlassPlate MicroscopeTarget", "show Hand", "show MicroscopeTarget", "show Balloons",
            "click NextBtn", "prefs" }).ToArray());
        Assert.Equal("SamplePointer (1.5, -1)\n", Game.After(output, "show SamplePointer"));
        Assert.Equal("DropperBlood (1.54, -1.78)\n", Game.After(output, "show DropperBlood"));
        Assert.StartsWith("BloodSample (5, -1.5)", Game.After(output, "show BloodSample"));
        Assert.StartsWith("Dropper (0.5, -1.5)", Game.After(output, "show Dropper"));
        Assert.Equal("Smear (1.4, -3)\n", Game.After(output, "show Smear"));
        Assert.StartsWith("Dropper (-10,", Game.After(output, "show Dropper", true));
        Assert.StartsWith("Microscope (-1.5, 1)", Game.After(output, "show Microscope"));
        // The first Hand line must have an alpha below 1 and the second (index 1) a higher one.
        // The call with true must print nothing. The message argument shows both lines if this
        // fails.
        string fading = Game.After(output, "show Hand"), rising = Game.After(output, "show Hand", false, 1);
        Assert.True(Alpha(fading) < 1 && Alpha(rising) > Alpha(fading), fading + rising);
        Assert.Equal("", Game.After(output, "show Hand", true));
        Assert.Equal("", Game.After(output, "show MicroscopeTarget"));
        Assert.Equal("Balloons (0, 2)\n", Game.After(output, "show Balloons"));
        Assert.StartsWith("scene BloodReport", Game.After(output, "click NextBtn"));
        Assert.Contains("LevelAchieved=7\n", Game.After(output, "prefs"));
    }

    static float Alpha(string line)
    {
        // Takes the number just before the final ')' and newline, so a line ending "0.4)\n" gives
        // 0.4. The invariant culture keeps '.' as the decimal point, and a line without such a
        // number makes float.Parse throw.
        return float.Parse(System.Text.RegularExpressions.Regex.Match(line, @"([-\d.]+)\)\n$").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public void ReportDoneComesAfterTenSecondsAndOkSavesStageThree()
    {
        string output = Game.Run(Game.NewSave(Stage3), ToStage3.Concat(new[] {
            "open BloodReport", "wait 9.5", "show DoneBtn", "wait 1", "click DoneBtn", "click OkBtn", "prefs" }).ToArray());
        // At 9.5 seconds DoneBtn prints nothing. One second later the wait prints the
        // cross-promotion ad line.
        Assert.Equal("", Game.After(output, "show DoneBtn"));
        Assert.Equal("ad cross-promotion\n", Game.After(output, "wait 1"));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click OkBtn"));
        Assert.Contains("stagesUnlocked_c1=3\n", Game.After(output, "prefs"));
    }
}
