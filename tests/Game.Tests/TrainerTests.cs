/*
 * Tests the hand trainer at the Jacks or Better table. TrainerTests builds PlayerRun scripts from
 * the constants: Dealt opens the table, bets 5 and deals, and a second Deal draws. The trainer
 * ranks every hold of the dealt hand and spends one of the saved EVCount hands per draw. The
 * counter starts at 50 in these runs. TrainerRuleTests drives the play panel in process instead.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class TrainerTests
{
    /// <summary>
    /// Play is the path prefix of the table; Deal presses the deal/draw button and Count shows the
    /// trainer's hand counter.
    /// </summary>
    internal const string Play = "GamePlayJackOrBetter/PlayMain/", Deal = "call " + Play + "Bottom DealDraw", Count = "show " + Play + "Top/CurEVCountStepBe";
    /// <summary>
    /// The lines of a multi-line string are run as separate commands; wait 3 lets the deal finish
    /// before anything else runs.
    /// </summary>
    internal const string Bet = "call " + Play + "Bottom Bet 5\n" + Deal + "\nwait 3", Dealt = BetBaseTests.Table + "\n" + Bet;

    // Seed 1 deals K♠ 2♦ 5♣ J♥ Q♦: the best play holds K, J, Q.
    [Fact]
    public void FirstDrawRanksThe32HoldsAndSpendsOneHand()
    {
        string o = new PlayerRun().Run(Dealt, Deal, "show " + Play + "Front/CurEVItemManageBe", "call Tip OnOK", Count,
            "call " + Play + "Front/CurEVItemManageBe/EVItemBeList[0] View", "show " + Play + "Front/CurEVAwardManageBe");
        // Reads the percentage of every hold row, in display order.
        var ev = Regex.Matches(o, @"EVItemBeList\[\d+\]/EVValueTex: ([\d.]+)%").Select(m => double.Parse(m.Groups[1].Value)).ToList();
        // Each of five cards is held or not, giving 2^5 = 32 rows.
        Assert.Equal(32, ev.Count);
        // The rows must already be sorted from best to worst.
        Assert.Equal(ev.OrderByDescending(x => x), ev);
        // In the best row the unheld 2♦ at position 1 shows the card back, while Q♦ at position 4
        // shows its diamond face.
        Assert.Contains("EVItemBeList[0]/CardImaList[1]: CardBgList[0]\n", o);
        Assert.Contains("EVItemBeList[0]/CardImaList[4]: CardDiamonds[11]\n", o);
        // 50 hands before the draw, 49 after it.
        Assert.Contains("CurEVCountStepBe/CurNumberStep: 49\n", o);
        Assert.Contains("EVAwardItemBeList[5]/NameTex: Straight\n", o);
        Assert.Contains("EVAwardItemBeList[5]/CountTex: 32\n", o);
        Assert.Contains("EVAwardItemBeList[8]/CountTex: 348\n", o);
    }

    [Fact]
    public void HoldingTheBestPlayShowsTheBannerAndDraws()
    {
        // The bare name is card 0 and #3 and #4 are cards 3 and 4, so the taps hold K, J and Q,
        // the best play.
        const string card = "tap " + Play + "Middle/GameContainer/CardGo(Clone)";
        string o = new PlayerRun().Run(Dealt, "tree " + Play + "Front", card, card + "#3", card + "#4", Deal, "tree " + Play + "Front", Count, "show Tip");
        Assert.Contains("CurEVBestGo [inactive] (", o);
        Assert.Contains("CurEVBestGo (", o);
        Assert.Contains("CurEVCountStepBe/CurNumberStep: 49\n", o);
        // With the best play held, the draw goes ahead without showing the ranked list or a tip.
        Assert.DoesNotContain("EVValueTex: ", o);
        Assert.DoesNotContain("Tip/ContentTex", o);
    }

    [Fact]
    public void NoHandsLeftOpensTheTrainerStore()
    {
        var p = new PlayerRun();
        p.Run();
        // Writes an EVCount of 0 into the save before the table opens.
        BetBaseTests.Saved(p, "EVCount", "0");
        string o = p.Run(Dealt, Deal, "show " + Play + "Front/CurEVItemManageBe", "tree");
        Assert.Contains("\nStoreEV (", o);
        Assert.DoesNotContain("EVValueTex: ", o);
    }

    // Switched off at the table, before its first hand.
    [Fact]
    public void TrainerOffInSettingsDrawsWithoutIt()
    {
        // Sets row 0's type to Trainer before calling Set on it, then returns to the table and
        // plays one hand.
        string o = new PlayerRun().Run(BetBaseTests.Table, "call " + Play + "Top OnSettingBtnClick", "set Setting/SettingItemBeList[0] SettingItemBe.Type Trainer",
            "call Setting/SettingItemBeList[0] Set true", "show Setting/SettingItemBeList[0]", "back", Bet, Deal, "wait 3", Count, "show " + Play + "Bottom/CurDealDrawBe");
        Assert.Contains("SettingItemBeList[0]/IconTex: OFF", o);
        // The counter stays at 50 because the trainer did not run.
        Assert.Contains("CurEVCountStepBe/CurNumberStep: 50\n", o);
        Assert.DoesNotContain("EVValueTex: ", o);
        // The button reads DEAL again, so the draw went through.
        Assert.Contains("CurDealDrawBe/CurTex: DEAL", o);
    }
}

[Collection("InProcess")]
public class TrainerRuleTests
{
    // The trainer panel shown again while its close still runs stays open.
    [Fact]
    public void PanelShownDuringItsCloseStaysOpen()
    {
        InProcess.Start();
        // Skipped only when the newbie guide is present.
        TipNewbieGuide1Controllers.Instance?.Skip();
        MainController.Instance.NavigateTo("Home");
        InProcess.Frames(30);
        // Starts the first level whose mode is named "Jacks or Better".
        UnityEngine.Object.FindObjectsOfType<LevelItemBe>().First(i => i.CurMode != null && i.CurMode.Name == "Jacks or Better").StartPlay();
        InProcess.Frames(120);
        PlayFrontBe front = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe;
        front.EVShow();
        InProcess.Frames(30);
        front.EVClose();
        // Three frames leave the close still running when EVShow is called again.
        InProcess.Frames(3);
        front.EVShow();
        InProcess.Frames(30);
        Assert.True(front.CurEVGo.activeSelf);
        front.EVClose();
        // Closes the panel and returns Home, so later tests in the collection start from the home
        // screen.
        MainController.Instance.NavigateTo("Home");
        InProcess.Frames(30);
    }
}
