/*
 * Checks the consent screen, the main menu, patient choice and each patient's stage map by running
 * the program against seeded saves. Each test matches what individual commands print. Most tests
 * start from Menu, so consent is already given and the run goes on to the main menu. "open"
 * commands jump straight to a named scene so one run can visit several stages.
 */
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Ad=1 is set here but left out of FirstMenuVisitClearsProgressButKeepsConsent, where the
    /// first menu visit resets progress and prints no interstitial.
    /// </summary>
    const string Menu = "Accepted=1 Ad=1";

    [Fact]
    public void ConsentOpensPolicyThenMenuAndIsNotAskedAgain()
    {
        // The save starts empty, so no consent is recorded and the consent buttons are on screen.
        string save = Game.NewSave();
        string first = Game.Run(save, "click ReadMoreBtn", "click AcceptBtn", "prefs");
        Assert.StartsWith("url http", Game.After(first, "click ReadMoreBtn"));
        Assert.Contains("scene MainMenu", Game.After(first, "click AcceptBtn"));
        Assert.Contains("Accepted=1", Game.After(first, "prefs"));
        // The second run reuses the same file with no commands. Only the part before the first
        // event line is compared, so the policy scene passes straight on to the main menu.
        string second = Game.Run(save);
        Assert.Equal("scene PrivacyPolicy\nscene MainMenu\n", second.Substring(0, second.IndexOf("event")));
    }

    [Fact]
    public void FirstMenuVisitClearsProgressButKeepsConsent()
    {
        string output = Game.Run(Game.NewSave("Accepted=1 stagesUnlocked_c1=5 LevelAchieved=9"), "prefs");
        Assert.Contains("event MainMenu\nad more-fun shown\n", output);
        Assert.DoesNotContain("ad interstitial", output);
        string prefs = Game.After(output, "prefs");
        Assert.Contains("Accepted=1\n", prefs);
        // All four patients' unlock counters go back to 0 and LevelAchieved to 1, while Accepted
        // survives the reset.
        Assert.Contains("stagesUnlocked_c1=0\nstagesUnlocked_c2=0\nstagesUnlocked_c3=0\nstagesUnlocked_c4=0", prefs);
        Assert.Contains("LevelAchieved=1\n", prefs);
    }

    [Fact]
    public void MenuButtonsAndExitPrompt()
    {
        string output = Game.Run(Game.NewSave(Menu), "escape", "wait 1.5", "show Hint", "show ExitMenu", "escape", "show ExitMenu",
            "click RateUsBtn", "click MoreFunBtn", "escape", "click NoBtn", "show ExitMenu", "click PlayBtn", "open MainMenu", "escape", "click YesBtn", "prefs");
        // The interstitial is printed at startup, before the first command runs.
        Assert.Contains("ad interstitial", output.Substring(0, output.IndexOf("> escape")));
        Assert.StartsWith("Hint", Game.After(output, "show Hint"));
        Assert.StartsWith("ExitMenu", Game.After(output, "show ExitMenu"));
        Assert.Contains("event RateUsClicked\nurl https://", Game.After(output, "click RateUsBtn"));
        Assert.Contains("event MoreFunClicked\nurl https://", Game.After(output, "click MoreFunBtn"));
        // Answering No on the exit prompt prints nothing, and the later show ExitMenu is not
        // asserted.
        Assert.Equal("", Game.After(output, "click NoBtn"));
        Assert.Contains("ad more-fun hidden\nevent PlayClicked\nscene CharSelection", Game.After(output, "click PlayBtn"));
        // YesBtn on the exit prompt records the event and quits, and nothing is printed after
        // that.
        Assert.EndsWith("event ExitClicked\nquit\n", output);
    }

    [Fact]
    public void NoOnTheExitPromptResumesTheGame()
    {
        // In MenuButtonsAndExitPrompt, Hint is shown after the same 1.5-second wait while the
        // prompt stays open; answering No first leaves nothing to show.
        string output = Game.Run(Game.NewSave(Menu), "escape", "click NoBtn", "wait 1.5", "show Hint");
        Assert.Equal("", Game.After(output, "show Hint"));
    }

    [Fact]
    public void PatientChoiceOpensTheirMapAndBackAsksFirst()
    {
        // The route goes from the menu to patient choice and then to patient 3's map. It backs out
        // through the prompt to patient choice, then presses Play, Back and Yes.
        string output = Game.Run(Game.NewSave(Menu), "click PlayBtn", "click BackBtn", "escape", "show PopUp", "click 3", "show 1",
            "click BackBtn", "click YesBtn", "click PlayBtn", "click BackBtn", "click YesBtn");
        Assert.Equal("", Game.After(output, "show PopUp"));
        Assert.Contains("scene StageSelection", Game.After(output, "click 3"));
        // Only the start of the line is fixed, covering stage 1's position and colour on patient
        // 3's map.
        Assert.StartsWith("1 (-2, 2.5) color (0, 255, 0.25, 255)", Game.After(output, "show 1"));
        Assert.Contains("scene CharSelection", output.Substring(output.IndexOf("> click YesBtn")));
        // Everything before the last interstitial ends with the return to the main menu, so the
        // final Yes leads there and the ad follows the menu event.
        Assert.EndsWith("scene MainMenu\nevent MainMenu\nad more-fun shown\n", output.Substring(0, output.LastIndexOf("ad interstitial")));
    }

    [Fact]
    public void StageMapLocksStagesPastTheSavedOne()
    {
        // With stagesUnlocked_c1=2, stage 3 is open, while stage 4 is locked with its collider off
        // and refuses the click.
        string output = Game.Run(Game.NewSave(Menu + " stagesUnlocked_c1=2"), "click PlayBtn", "click 1", "show 3", "show 4", "click 4", "click 3");
        Assert.Equal("3 (2, 2.5)\n  Open (2, 2.5)\n", Game.After(output, "show 3"));
        Assert.Equal("4 (-2, 0.5) collider off\n  Lock (-2, 0.5)\n", Game.After(output, "show 4"));
        Assert.Equal("not clickable: 4\n", Game.After(output, "click 4"));
        Assert.StartsWith("scene BloodTest", Game.After(output, "click 3"));
    }

    [Fact]
    public void EachStageOpensItsScene()
    {
        // "click 1" is used for both the patient and stage 1, which is why the assertion below
        // reads the last one.
        string output = Game.Run(Game.NewSave(Menu + " stagesUnlocked_c1=7"), "click PlayBtn", "click 1", "click 1", "open StageSelection",
            "click 2", "open StageSelection", "click 4", "open StageSelection", "click 7", "open StageSelection", "click BackBtn", "click YesBtn");
        Assert.StartsWith("scene CheckUp", Game.After(output, "click 1", true));
        Assert.StartsWith("scene DrawBlood", Game.After(output, "click 2"));
        Assert.StartsWith("scene Injection", Game.After(output, "click 4"));
        // Stages 4 and 7 both load the Injection scene.
        Assert.StartsWith("scene Injection", Game.After(output, "click 7"));
        Assert.StartsWith("scene CharSelection", Game.After(output, "click YesBtn"));
    }

    [Fact]
    public void EachPatientsMapIsOpenedByTheirOwnFinish()
    {
        // Patient 1 has all seven stages unlocked but patient 2 has one, and stage 4 on patient
        // 2's map stays locked, so each map reads its own counter.
        string output = Game.Run(Game.NewSave(Menu + " stagesUnlocked_c1=7 stagesUnlocked_c2=1"), "click PlayBtn", "click 2", "show 4");
        Assert.Contains("collider off", Game.After(output, "show 4"));
        string done = Game.Run(Game.NewSave(Menu + " stagesUnlocked_c3=7"), "click PlayBtn", "click 3", "show 1");
        Assert.Contains("  Open (-2, 2.5)", Game.After(done, "show 1"));
    }
}
