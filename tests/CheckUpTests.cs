/*
 * Plays the stage-one check-up and checks the printed output at chosen commands. The shared
 * PlayThrough runs thermometer, blood-pressure cuff and pump, spray, syringe, oxygen mask and
 * oximeter, and ends with a NextBtn click. Each test then varies the save and what follows, to
 * check the level-up, the saved prefs and leaving early.
 */
using System.Linq;
using Xunit;

public class CheckUpTests
{
    /// <summary>
    /// Internal so that CheckUpCanvasTests can build its route on the same clicks.
    /// </summary>
    internal static readonly string[] ToStage1 = { "click PlayBtn", "click 1", "click 1" };

    static readonly string[] PlayThrough = ToStage1.Concat(new[] {
        "click BpCuff", "click StoryBtn", "drag Thermometer ThermoPointer", "show Reading", "wait 7", "show BpCuff", "drag BpCuff BpPointer", "show BpGauge" })
        .Concat(Enumerable.Repeat(new[] { "click BpPump", "wait 0.6" }, 8).SelectMany(c => c))
        .Concat(new[] { "wait 2", "show Spray", "drag Spray SprayMist 4", "wait 1", "show Syringe", "drag Syringe SyringePointer", "wait 4",
            "show OxyMask", "drag OxyMask MaskPointer", "wait 2", "show Steam", "show Oximeter", "click Oximeter", "show OxiScreen", "wait 5",
            "show NextBtn", "show Balloons", "show OxiMask", "click NextBtn" }).ToArray();

    [Fact]
    public void CheckUpPlayThroughUnlocksStageTwo()
    {
        string output = Game.Run(Game.NewSave("Accepted=1"), PlayThrough.Concat(new[] { "click NextBtn", "show LevelUp", "wait 4", "prefs", "show 2" }).ToArray());
        // Clicking the cuff before the thermometer step is refused.
        Assert.Equal("not clickable: BpCuff\n", Game.After(output, "click BpCuff"));
        Assert.Equal("ad interstitial\n", Game.After(output, "click StoryBtn"));
        Assert.Contains("Reading (-1.08, 1.32) text \"", Game.After(output, "show Reading"));
        Assert.Equal("BpCuff (0, -4.2)\n", Game.After(output, "show BpCuff"));
        Assert.StartsWith("BpGauge (1.5, 1.5)", Game.After(output, "show BpGauge"));
        Assert.Equal("Spray (0, -4.2)\n", Game.After(output, "show Spray"));
        Assert.StartsWith("Syringe (0, -4.2)", Game.After(output, "show Syringe"));
        Assert.StartsWith("OxyMask (0, -4.2)", Game.After(output, "show OxyMask"));
        Assert.Equal("Steam (0, 0.5)\n", Game.After(output, "show Steam"));
        Assert.Equal("Oximeter (-1.76, -4.2)\n", Game.After(output, "show Oximeter"));
        Assert.Contains("  OxiReading", Game.After(output, "show OxiScreen"));
        Assert.Equal("NextBtn (2.55, -3)\n", Game.After(output, "show NextBtn"));
        Assert.Equal("Balloons (0, 2)\n", Game.After(output, "show Balloons"));
        Assert.Equal("", Game.After(output, "show OxiMask"));
        // A NextBtn click that prints nothing is expected here. LevelUp shows next, and
        // StageSelection comes only after the four-second wait, so a level-up screen sits between
        // the stage and the stage list.
        Assert.Equal("", Game.After(output, "click NextBtn", true));
        Assert.Contains("LevelBadge1", Game.After(output, "show LevelUp"));
        Assert.StartsWith("scene StageSelection", Game.After(output, "wait 4", true));
        Assert.Contains("LevelAchieved=2\n", Game.After(output, "prefs"));
        Assert.Contains("stagesUnlocked_c1=1\n", Game.After(output, "prefs"));
        Assert.Equal("2 (0, 2.5)\n  Open (0, 2.5)\n", Game.After(output, "show 2"));
    }

    [Fact]
    public void NextBelowTheTargetLevelSavesTheStageAtOnce()
    {
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1 LevelAchieved=4 TargetLevel=6"), PlayThrough.Concat(new[] { "prefs" }).ToArray());
        // With LevelAchieved 4 under TargetLevel 6, the NextBtn click goes straight to
        // StageSelection and LevelAchieved becomes 5.
        Assert.StartsWith("scene StageSelection", Game.After(output, "click NextBtn"));
        Assert.Contains("LevelAchieved=5\n", Game.After(output, "prefs"));
        Assert.Contains("stagesUnlocked_c1=1\n", Game.After(output, "prefs"));
    }

    [Fact]
    public void LeavingSavesNothingAndAStrayThermometerGoesBack()
    {
        string output = Game.Run(Game.NewSave("Accepted=1"), ToStage1.Concat(new[] {
            "drag Thermometer StoryBtn", "wait 1", "show Thermometer", "click BackBtn", "escape", "show PopUp", "click BackBtn", "click YesBtn", "prefs" }).ToArray());
        // Dropped on StoryBtn instead of its pointer, the thermometer is back near its start a
        // second later.
        Assert.Equal("Thermometer (0, -4.19)\n", Game.After(output, "show Thermometer"));
        // After BackBtn and escape, PopUp prints nothing, so escape leaves no pop-up open. The
        // second BackBtn with YesBtn then leaves the stage.
        Assert.Equal("", Game.After(output, "show PopUp"));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click YesBtn"));
        Assert.Contains("LevelAchieved=1\n", Game.After(output, "prefs"));
        // Leaving keeps LevelAchieved at 1 and stagesUnlocked_c1 at 0.
        Assert.Contains("stagesUnlocked_c1=0\n", Game.After(output, "prefs"));
    }
}
