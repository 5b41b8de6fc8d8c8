/*
 * Plays the stage-two blood draw from a save with stage two open and checks printed output at
 * chosen commands. The first test runs the whole stage: band, swab with cotton and Dettol, cap,
 * gel picker, needle and bottle. It checks that LevelAchieved goes from 3 to 4 and
 * stagesUnlocked_c1 from 1 to 2. The others check that a swab without cotton stays dry, and that a
 * misplaced tool goes back and tools are reset on leaving.
 */
using System.Linq;
using Xunit;

public class DrawBloodTests
{
    const string Stage2 = "Accepted=1 Ad=1 stagesUnlocked_c1=1 LevelAchieved=3 TargetLevel=4";
    static readonly string[] ToStage2 = { "click PlayBtn", "click 1", "click 2" };

    [Fact]
    public void DrawBloodPlayThroughUnlocksStageThree()
    {
        string output = Game.Run(Game.NewSave(Stage2), ToStage2.Concat(new[] {
            "click StoryBtn", "click SleeveBtn", "show Patient1", "drag Band ArmPointer", "show BandOnArm", "drag Swab SwabCotton", "show Swab",
            "drag Swab Dettol", "wait 4", "show Swab", "drag Swab ArmClean 3", "show Stars", "show CleanKit", "click Cap", "show Cap",
            "drag Picker Cotton", "show Picker", "drag Picker GelBottle", "wait 4", "show Gel", "show PickerDrag",
            "drag PickerDrag ArmPointer", "wait 3", "show GelKit", "drag Needle ArmPointer", "show SadFace", "show NeedleOnArm",
            "drag BloodBottle BottlePointer", "show BottleOnArm", "wait 4", "show SadFace", "show Balloons", "show NeedleOnArm",
            "click NextBtn", "click NextBtn", "wait 4", "prefs", "show 3" }).ToArray());
        Assert.Equal("ad interstitial\n", Game.After(output, "click StoryBtn"));
        Assert.Equal("Patient1 (0, 0.5)\n", Game.After(output, "show Patient1"));
        Assert.Equal("BandOnArm (1.5, 0.5)\n", Game.After(output, "show BandOnArm"));
        // The child line under Swab tells its state: SwabWithCotton after the cotton, then SwabWet
        // after the Dettol and the wait.
        Assert.Equal("Swab (1.87, -3.95)\n  SwabWithCotton (1.87, -3.95)\n", Game.After(output, "show Swab"));
        Assert.Equal("Swab (0, -3.95)\n  SwabWet (0, -3.95)\n", Game.After(output, "show Swab", true));
        Assert.Equal("Stars (0, 0)\n", Game.After(output, "show Stars"));
        Assert.Equal("", Game.After(output, "show CleanKit"));
        Assert.Equal("", Game.After(output, "show Cap"));
        Assert.Equal("Picker (1, -4.2) sprite picker2\n", Game.After(output, "show Picker"));
        Assert.StartsWith("Gel (1.5, 0)", Game.After(output, "show Gel"));
        Assert.Equal("PickerDrag (0.5, -4.2)\n", Game.After(output, "show PickerDrag"));
        Assert.Equal("", Game.After(output, "show GelKit"));
        // The needle brings up a SadFace, which must be gone once the bottle is on and four
        // seconds pass.
        Assert.Equal("SadFace (0, 1.5)\n", Game.After(output, "show SadFace"));
        Assert.Equal("NeedleOnArm (1.7, 0)\n", Game.After(output, "show NeedleOnArm"));
        Assert.Equal("BottleOnArm (1.9, -0.3)\n", Game.After(output, "show BottleOnArm"));
        Assert.Equal("", Game.After(output, "show SadFace", true));
        Assert.Equal("Balloons (0, 2)\n", Game.After(output, "show Balloons"));
        // By the end the needle must have left its (1.7, 0) spot on the arm.
        Assert.DoesNotContain("(1.7, 0)", Game.After(output, "show NeedleOnArm", true));
        Assert.StartsWith("scene StageSelection", Game.After(output, "wait 4", true));
        Assert.Contains("LevelAchieved=4\n", Game.After(output, "prefs"));
        Assert.Contains("stagesUnlocked_c1=2\n", Game.After(output, "prefs"));
        // The stage-three button now has an Open child at its own position.
        Assert.Equal("3 (2, 2.5)\n  Open (2, 2.5)\n", Game.After(output, "show 3"));
    }

    [Fact]
    public void SwabMustTakeCottonBeforeTheBottleAndTheArm()
    {
        string output = Game.Run(Game.NewSave(Stage2), ToStage2.Concat(new[] {
            "click SleeveBtn", "drag Band ArmPointer", "drag Swab Dettol", "drag Swab ArmClean", "wait 4", "show Swab", "show SwabBar" }).ToArray());
        // Skipping the cotton leaves the swab dry at its start and SwabBar hidden, though the swab
        // was dragged to Dettol and the arm.
        Assert.Equal("Swab (1.87, -3.95)\n  SwabDry (1.87, -3.95)\n", Game.After(output, "show Swab"));
        Assert.Equal("", Game.After(output, "show SwabBar"));
    }

    [Fact]
    public void LeavingResetsTheToolsAndAStrayToolGoesBack()
    {
        string output = Game.Run(Game.NewSave(Stage2), ToStage2.Concat(new[] {
            "click SleeveBtn", "wait 1", "drag Band StoryBtn", "show Band", "click BackBtn", "click YesBtn", "click 2", "click SleeveBtn", "wait 1", "show Band" }).ToArray());
        Assert.Equal("Band (0, -4.2)\n", Game.After(output, "show Band"));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click YesBtn"));
        // After leaving through YesBtn and coming back, the band is again at (0, -4.2) after the
        // same clicks.
        Assert.Equal("Band (0, -4.2)\n", Game.After(output, "show Band", true));
    }
}
