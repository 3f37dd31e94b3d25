/*
 * Plays scripted sessions through PlayerRun and checks where the back key leads: a quit offer on
 * Home that saves and exits, Home from an idle table, a confirmation mid-hand, and the closing of
 * each popup.
 */
using Xunit;

public class BackTests
{
    /// <summary>
    /// Tile starts play from one tile of the Home level list; Table is the path prefix for that
    /// table's panels.
    /// </summary>
    const string Tile = "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone)#5 StartPlay", Table = "GamePlayDeucesWild/PlayMain/";

    [Fact]
    public void HomeBackOffersQuitWhoseExitSavesAndEndsTheProgram()
    {
        var p = new PlayerRun();
        // The first back skips the newbie guide; that choice is what the exit must save.
        string o = p.Run("back", "back", "tree QuitNativeAd", "call QuitNativeAd OnExitBtnClick", "show Home");
        Assert.Contains("QuitNativeAd (QuitNativeAdControllers)", o);
        // The exit ends the program, so the show Home command after it never runs.
        Assert.DoesNotContain("> show Home", o);
        Assert.DoesNotContain("TipNewbieGuide1", p.Run("tree"));
    }

    [Fact]
    public void TableBackGoesHomeWhenIdleAndAsksMidHand()
    {
        // A back at the idle table goes Home; mid-hand the first back opens TipGameQuit, the next
        // closes it, and the third reopens it for OnOK to leave.
        string o = new PlayerRun().Run("back", Tile, "back", "tree Home", Tile, "wait 2", "call " + Table + "Bottom Bet 5", "call " + Table + "Bottom DealDraw",
            "wait 2", "back", "show TipGameQuit", "back", "tree TipGameQuit", "back", "call TipGameQuit OnOK", "show Home/curChipStepBe");
        Assert.Contains("Home (HomeControllers)", o);
        Assert.Contains("TipGameQuit/ContentTex: Are you sure to leave?", o);
        Assert.Contains("TipGameQuit [inactive]", o);
        Assert.Contains("Home/curChipStepBe/CurText: 19,950", o);
    }

    [Fact]
    public void BackClosesEachPopup()
    {
        string o = new PlayerRun().Run("back", "call Home OnMoreGameBtnClick", "back", "call Home OnSettingBtnClick", "call Setting OnRateBtnClick", "back",
            "call Home OnSettingBtnClick", "back", "call Home OnAchievementBtnClick", "back", "back", "back", Tile,
            "call " + Table + "Top OnPayTableBtnClick", "back", "call " + Table + "Bottom OnBetBase", "back", "tree");
        foreach (var s in new[] { "TipMoreGame", "Rate", "Setting", "Achievement", "QuitNativeAd", "PayTable", "BetBase" })
            Assert.Contains(s + " [inactive]", o);
        Assert.Contains("GamePlayDeucesWild (GamePlayDeucesWild)", o);
    }
}
