using System.Linq;
using Xunit;

public class HandFlowTests
{
    const string T = "GamePlayJackOrBetter/PlayMain/", C = T + "Middle/GameContainer/CardGo(Clone)";

    // The cards on the table in sibling order; a sprite's index is the card's value - 1.
    static string Hand(params string[] s) => string.Join("\n", s.Select((c, i) => C + (i > 0 ? "#" + i : "") + "/CardBg: Card" + c));

    [Fact]
    public void JacksOrBetterHandHoldsDrawsRanksAndPays()
    {
        // Seed 18 deals J♦ 5♠ J♥ 3♠ 9♠; the held jacks meet J♠ on the draw: three of a kind, 3 × the base of 10.
        string o = new PlayerRun { Seed = 18 }.Run("call TipNewbieGuide1 Skip", "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone) StartPlay",
            "wait 2", "call " + T + "Bottom DealDraw", "wait 1", "show " + T + "Middle", "tap " + C, "tap " + C + "#2",
            "call " + T + "Bottom DealDraw", "call " + T + "Bottom DealDraw", "wait 2", "show " + T + "Middle", "show " + T + "Front/Winner",
            "call MiniGameDice GetWinAmount", "wait 2", "show " + T + "Top/CurChipStepPlayBe/CurNumberStep");
        Assert.Contains(Hand("Diamonds[10]", "Spades[4]", "Hearts[10]", "Spades[2]", "Spades[8]"), o);
        Assert.Contains(Hand("Diamonds[10]", "Hearts[10]", "Clubs[8]", "Spades[10]", "Clubs[9]"), o);
        Assert.Contains("Winner/WinTex: Three of a kind x3", o);
        Assert.Contains("Winner/WinChips: 30 Chips", o);
        // 20,000 - 10 bet + 30; the double-up took the 30 as its stake and gave it back on collect.
        Assert.Contains("CurNumberStep: 20,020", o);
    }
}
