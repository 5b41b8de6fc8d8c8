/*
 * Plays the canvas form of the stage-one check-up, reached by the stage-one clicks plus "open
 * CheckUpCanvas". The first test uses every tool in turn and checks what each leaves on screen
 * before and after its wait, and that finishing writes stagesUnlocked_c1=1. The second checks that
 * tools unlock only in order and that Back writes no stage progress.
 */
using System.Linq;
using Xunit;

public class CheckUpCanvasTests
{
    static readonly string[] ToCanvas = CheckUpTests.ToStage1.Concat(new[] { "open CheckUpCanvas" }).ToArray();

    [Fact]
    public void CanvasCheckUpPlayThroughSavesStageOne()
    {
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1"), ToCanvas.Concat(new[] {
            "click Thermometer", "drag Thermometer Mouth", "show Temperature", "wait 1", "show Temperature", "wait 3", "show Thermometer",
            "click StethoBtn", "drag Stethoscope stethoPointer", "show EcgCurrent", "wait 5", "show Stethoscope",
            "click BpBtn", "click BpPump", "click BpPump", "show BpMachine", "wait 4", "show BpMachine",
            "click DripBtn", "drag DripBtn dripPointer", "wait 1.5", "show DripStand", "wait 4.5", "show DripStand",
            "click OxyBtn", "drag OxyBtn Mouth", "wait 1.5", "show OxySteam", "wait 3.5", "show OxySteam",
            "click InjBtn", "click Syringe", "click Syringe", "show FluidBottle", "wait 4", "show FluidBottle",
            "drag Syringe injectionPointer", "wait 1", "show NextBtn", "wait 2", "show NextBtn", "show Balloons", "click NextBtn", "prefs" }).ToArray());
        // Straight after the drag the temperature prints nothing; only after the one-second wait
        // does it appear at (1, 1).
        Assert.Equal("", Game.After(output, "show Temperature"));
        Assert.Equal("Temperature (1, 1)\n", Game.After(output, "show Temperature", true));
        Assert.Equal("", Game.After(output, "show Thermometer"));
        Assert.Equal("EcgCurrent (2, 2)\n", Game.After(output, "show EcgCurrent"));
        Assert.Equal("", Game.After(output, "show Stethoscope"));
        // The first pump click logs a line and the second prints nothing.
        Assert.Equal("log button is pressing\n", Game.After(output, "click BpPump"));
        Assert.Equal("", Game.After(output, "click BpPump", true));
        Assert.StartsWith("BpMachine (1.5, 1)\n  BpNeedle", Game.After(output, "show BpMachine"));
        Assert.Equal("", Game.After(output, "show BpMachine", true));
        Assert.Equal("DripStand (-2, 1)\n", Game.After(output, "show DripStand"));
        Assert.Equal("", Game.After(output, "show DripStand", true));
        Assert.Equal("OxySteam (0, 0.5)\n", Game.After(output, "show OxySteam"));
        Assert.Equal("", Game.After(output, "show OxySteam", true));
        Assert.StartsWith("FluidBottle (1, -2)", Game.After(output, "show FluidBottle"));
        Assert.Equal("", Game.After(output, "show FluidBottle", true));
        // NextBtn prints nothing one second after the injection and appears at (2.5, -3) after two
        // more.
        Assert.Equal("", Game.After(output, "show NextBtn"));
        Assert.Equal("NextBtn (2.5, -3)\n", Game.After(output, "show NextBtn", true));
        Assert.Equal("Balloons (0, 2)\n", Game.After(output, "show Balloons"));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click NextBtn"));
        Assert.Contains("stagesUnlocked_c1=1\n", Game.After(output, "prefs"));
    }

    [Fact]
    public void ToolsUnlockOnlyInOrderAndBackSavesNothing()
    {
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1"), ToCanvas.Concat(new[] {
            "click Thermometer", "drag Thermometer Mouth", "wait 4", "click BpBtn", "click StethoBtn", "click BackBtn", "prefs" }).ToArray());
        // BpBtn is refused before the stethoscope is used, while StethoBtn, next in order, answers
        // with the log line.
        Assert.Equal("not clickable: BpBtn\n", Game.After(output, "click BpBtn"));
        Assert.Equal("log button is pressing\n", Game.After(output, "click StethoBtn"));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click BackBtn"));
        // The save began without stagesUnlocked_c1, so its absence shows that leaving wrote no
        // stage progress.
        Assert.DoesNotContain("stagesUnlocked_c1", Game.After(output, "prefs"));
    }
}
