/*
 * Checks the rank and profile parts of the main menu. The ranking popup's badges follow the saved
 * level, and name and avatar edits are written to the save and read back on the next launch. The
 * shared bar and banner objects stay single across scene changes, and the level-up popup fires
 * against the TargetLevel threshold. Several tests run the program twice on one save file to see
 * what a fresh launch restores.
 */
using Xunit;

public class RankTests
{
    [Fact]
    public void ProfileEditsAreSavedAndShownOnTheNextLaunch()
    {
        string save = Game.NewSave("Accepted=1 Ad=1 LevelAchieved=23");
        // At LevelAchieved=23 the popup shows Badge7 with grey backgrounds for slots 8 and 9.
        string output = Game.Run(save, "click RankBtn", "show RankingPopUp", "click CrossBtn", "show RankingPopUp", "click ProfileBtn", "click 2",
            "click EditNameBtn", "type Sam", "show NamePreview", "click DoneBtn", "prefs", "show PlayerName");
        Assert.Equal("RankingPopUp (0, 0)\n  Contents (0, 0)\n    Badges (0, 0)\n      Badge7 (0, 0)\n    GreyBackGround8 (0, 0)\n    GreyBackGround9 (0, 0)\n  CrossBtn (2.5, 3)\n",
            Game.After(output, "show RankingPopUp"));
        // The search starts after CrossBtn, since After would otherwise find the first show, taken
        // while the popup was open.
        Assert.Equal("", Game.After(output.Substring(output.IndexOf("> click CrossBtn")), "show RankingPopUp"));
        Assert.Contains("text \"Sam\"", Game.After(output, "show NamePreview"));
        // Clicking avatar button 2 stores Saved_Avatar=3, and the next launch shows sprite 3.
        Assert.Contains("Saved_Avatar=3\nSaved_Name=Sam\n", Game.After(output, "prefs"));
        Assert.Contains("text \"Sam\"", Game.After(output, "show PlayerName"));
        string next = Game.Run(save, "show DP", "show PlayerName");
        Assert.Contains("sprite 3", Game.After(next, "show DP"));
        Assert.Contains("text \"Sam\"", Game.After(next, "show PlayerName"));
    }

    [Fact]
    public void AnEmptyNameIsSavedButTheDefaultStays()
    {
        string save = Game.NewSave("Accepted=1 Ad=1");
        // "type" with no text submits an empty name, which is saved as is, but the next launch
        // still shows "Doctor".
        string output = Game.Run(save, "click ProfileBtn", "click EditNameBtn", "type", "click DoneBtn", "prefs");
        Assert.Contains("Saved_Name=\n", Game.After(output, "prefs"));
        Assert.Contains("text \"Doctor\"", Game.After(Game.Run(save, "show PlayerName"), "show PlayerName"));
    }

    [Fact]
    public void BarAndBannerAreKeptAndLaterCopiesGo()
    {
        // The final show with no name lists every object, so counting top-level lines that start
        // with a name catches duplicates left by the trip away and back.
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1 LevelAchieved=5"), "click PlayBtn", "show SceneBox", "click BackBtn", "click YesBtn", "show");
        Assert.Contains("Title (0, 3.8) text \"Select Character\"", Game.After(output, "show SceneBox"));
        string all = Game.After(output, "show");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(all, "^Tk2dMenuFinal ", System.Text.RegularExpressions.RegexOptions.Multiline));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(all, "^SceneBox ", System.Text.RegularExpressions.RegexOptions.Multiline));
        Assert.Contains("LevelAchieved (2, 4.6) text \"5\"", all);
    }

    [Fact]
    public void LevelUpShowsOnlyWhenAThresholdIsReachedNotPassed()
    {
        // LevelAchieved equal to TargetLevel at 18 brings up LevelUp with LevelBadge7 and the
        // Sr.Surgeon rank. After 3.1 seconds the last show prints nothing, since the output ends
        // with its echo.
        string reached = Game.Run(Game.NewSave("Accepted=1 Ad=1 LevelAchieved=18 TargetLevel=18"), "show LevelUp", "show Rank", "wait 3.1", "show LevelUp");
        Assert.Equal("LevelUp (0, 0)\n  LevelBadges (0, 0)\n    LevelBadge7 (0, 0)\n", Game.After(reached, "show LevelUp"));
        Assert.Contains("text \"Sr.Surgeon\"", Game.After(reached, "show Rank"));
        Assert.EndsWith("> show LevelUp\n", reached);
        // At 19, one past the threshold of 18, no LevelUp appears and the saved TargetLevel moves
        // on to 24.
        string passed = Game.Run(Game.NewSave("Accepted=1 Ad=1 LevelAchieved=19 TargetLevel=18"), "show LevelUp", "prefs");
        Assert.Equal("", Game.After(passed, "show LevelUp"));
        Assert.Contains("TargetLevel=24", Game.After(passed, "prefs"));
    }

    [Fact]
    public void ReachingThirtyTwoCompletesTheGameAndEndsLevelUps()
    {
        // At 32 the first run shows LevelBadge9 and saves GameComplete=1, and a second launch on
        // the same save shows no LevelUp and the Master rank.
        string save = Game.NewSave("Accepted=1 Ad=1 LevelAchieved=32 TargetLevel=32");
        string first = Game.Run(save, "show LevelBadges", "prefs");
        Assert.Contains("LevelBadge9", Game.After(first, "show LevelBadges"));
        Assert.Contains("GameComplete=1", Game.After(first, "prefs"));
        string second = Game.Run(save, "show LevelUp", "show Rank");
        Assert.Equal("", Game.After(second, "show LevelUp"));
        Assert.Contains("text \"Master\"", Game.After(second, "show Rank"));
    }

    [Fact]
    public void RankingPopupIsRefusedWhileTheProfileShows()
    {
        // With the profile open, clicking RankBtn leaves the ranking popup closed.
        string output = Game.Run(Game.NewSave("Accepted=1 Ad=1"), "click ProfileBtn", "click RankBtn", "show RankingPopUp");
        Assert.Equal("", Game.After(output, "show RankingPopUp"));
    }
}
