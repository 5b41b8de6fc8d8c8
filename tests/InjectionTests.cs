/*
 * Plays stages of the first patient through to the end of the injection treatment. The tests check
 * printed positions, ad calls and scene changes, and then the saved progress. Stage builds each
 * script as a fixed route with a chosen stage number. The route runs through the menu, the first
 * patient, the stage map and the story button, then the shared Treatment steps, then any commands
 * a test adds. Every test seeds its own save, so unlock counts, levels and the consent and ad
 * flags start at known values.
 */
using System.Linq;
using Xunit;

public class InjectionTests
{
    /// <summary>
    /// Show commands are placed between the actions so the tests can read object state at those
    /// points. The waits give timed steps their time before the next command. InjectionPerform is
    /// shown twice, before and after a 4-second wait, so its two positions can be compared.
    /// </summary>
    static readonly string[] Treatment = {
        "drag Swab SwabCotton", "drag Swab Dettol", "wait 4", "drag Swab ArmClean 3", "show GelKit", "click Cap", "show Cap",
        "drag Picker Cotton", "drag Picker GelBottle", "wait 4", "drag PickerDrag ArmPointer", "wait 3", "drag InjectionBtn BottleTarget",
        "show InjectionFilling", "wait 3", "show InjLiquid", "show InjBottles", "drag InjectionFilling ArmPointer", "show InjectionPerform",
        "wait 4", "show InjectionPerform", "drag BandageBtn ArmPointer", "show Bandage", "show NextBtn", "click NextBtn" };

    /// <summary>
    /// For example, Stage(4) clicks PlayBtn, patient 1 and stage 4, shows Stage4Patient, clicks
    /// StoryBtn, and then appends Treatment and the extra commands.
    /// </summary>
    static string[] Stage(int stage, params string[] after)
    {
        return new[] { "click PlayBtn", "click 1", "click " + stage, "show Stage" + stage + "Patient", "click StoryBtn" }.Concat(Treatment).Concat(after).ToArray();
    }

    [Fact]
    public void StageFourPlayThroughInjectsAndSaves()
    {
        // Starting from stagesUnlocked_c1=3 and LevelAchieved=7 with TargetLevel=8, finishing
        // stage 4 is expected to save LevelAchieved=8 and stagesUnlocked_c1=4.
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1 stagesUnlocked_c1=3 LevelAchieved=7 TargetLevel=8"), Stage(4, "click NextBtn", "wait 4", "prefs"));
        Assert.Equal("Stage4Patient (0, 0.5)\n  Patient1 (0, 0.5)\n", Game.After(output, "show Stage4Patient"));
        Assert.Equal("ad interstitial\n", Game.After(output, "click StoryBtn"));
        Assert.StartsWith("GelKit (0, 0)\n  Cap", Game.After(output, "show GelKit"));
        // An empty piece means show printed nothing for Cap after it was clicked.
        Assert.Equal("", Game.After(output, "show Cap"));
        Assert.Equal("InjectionFilling (-1.5, -1.5) collider off\n", Game.After(output, "show InjectionFilling"));
        Assert.Equal("InjLiquid (0, 0)\n  Liquid4 (-2, -2)\n", Game.After(output, "show InjLiquid"));
        Assert.Equal("InjBottles (0, 0)\n  Bottle4 (-10, -2)\n", Game.After(output, "show InjBottles"));
        Assert.Equal("InjectionPerform (2, 0.3)\n", Game.After(output, "show InjectionPerform"));
        // With last set, the second show is read, taken after the extra wait, when
        // InjectionPerform has moved from x 2 to x -8.
        Assert.Equal("InjectionPerform (-8, 0.3)\n", Game.After(output, "show InjectionPerform", true));
        Assert.Equal("Bandage (1.5, 0)\n", Game.After(output, "show Bandage"));
        Assert.Equal("NextBtn (2.5, -3)\n", Game.After(output, "show NextBtn"));
        // The last "wait 4" is the one after the extra NextBtn click, by which time the stage map
        // has loaded.
        Assert.StartsWith("scene StageSelection", Game.After(output, "wait 4", true));
        Assert.Contains("LevelAchieved=8\n", Game.After(output, "prefs"));
        Assert.Contains("stagesUnlocked_c1=4\n", Game.After(output, "prefs"));
    }

    [Fact]
    public void StageSevenLeadsToTheLastScene()
    {
        // Six stages unlocked makes stage 7 reachable, and finishing it should raise the count to
        // 7.
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1 stagesUnlocked_c1=6 LevelAchieved=12 TargetLevel=18"),
            Stage(7, "show Title", "show Patients", "click MoreFunBtn", "click NextPatientBtn", "prefs"));
        Assert.Equal("Stage7Patient (0, 0.5)\n", Game.After(output, "show Stage7Patient"));
        Assert.Equal("ad cross-promotion\n", Game.After(output, "click StoryBtn"));
        // The NextBtn that ends stage 7 leads to the Last scene rather than back to the stage map.
        Assert.Equal("scene Last\nevent LastScene\nad cross-promotion\n", Game.After(output, "click NextBtn"));
        Assert.Equal("Title (0, 3.8) text \"Congratulations\"\n", Game.After(output, "show Title"));
        Assert.Equal("Patients (0, 0.5)\n  Patient1 (0, 0.5)\n    Sleeve (0, 0.5)\n", Game.After(output, "show Patients"));
        Assert.StartsWith("url https://", Game.After(output, "click MoreFunBtn"));
        Assert.StartsWith("scene CharSelection", Game.After(output, "click NextPatientBtn"));
        Assert.Contains("stagesUnlocked_c1=7\n", Game.After(output, "prefs"));
    }

    [Fact]
    public void LeavingAsksFirstOnlyAtStagesFourAndSix()
    {
        // With all seven stages unlocked, BackBtn is pressed on stages 4, 5, 6 and 7, and a YesBtn
        // click answers the prompt on stages 4 and 6.
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1 stagesUnlocked_c1=7"), "click PlayBtn", "click 1",
            "click 4", "click BackBtn", "escape", "show PopUp", "click BackBtn", "show PopUp", "click YesBtn",
            "click 5", "click BackBtn", "click 6", "click BackBtn", "click YesBtn", "click 7", "click BackBtn");
        // The first show PopUp comes after escape and prints nothing, while the later one, after
        // the second BackBtn on stage 4, finds the popup.
        Assert.Equal("", Game.After(output, "show PopUp"));
        Assert.StartsWith("PopUp (0, 0)", Game.After(output, "show PopUp", true));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click YesBtn"));
        // Skip 3 selects the BackBtn on stage 6, which prints nothing because a prompt must be
        // answered first.
        Assert.Equal("", Game.After(output, "click BackBtn", false, 3));
        // Skip 2 selects the BackBtn on stage 5, which goes straight to the stage map.
        Assert.StartsWith("scene StageSelection", Game.After(output, "click BackBtn", false, 2));
        Assert.StartsWith("scene StageSelection", Game.After(output, "click BackBtn", true));
    }
}
