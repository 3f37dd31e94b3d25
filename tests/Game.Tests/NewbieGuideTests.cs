/*
 * Plays the first-run guide in the player process: Skip removes it, and Study runs a scripted hand
 * that ends with the guide gone in a later session.
 */
using Xunit;

public class NewbieGuideTests
{
    const string G = "GamePlayJackOrBetter/", B = "call " + G + "PlayMain/Bottom DealDraw";

    [Fact]
    public void SkipEndsTheGuideForGood()
    {
        var p = new PlayerRun();
        Assert.Contains("TipNewbieGuide1 (TipNewbieGuide1Controllers)", p.Run("tree", "call TipNewbieGuide1 Skip"));
        Assert.DoesNotContain("TipNewbieGuide1", p.Run("tree"));
    }

    [Fact]
    public void StudyPlaysTheScriptedHandAndEndsTheGuide()
    {
        var p = new PlayerRun();
        string o = p.Run("call TipNewbieGuide1 Study", "wait 2", "show " + G + "NewbieGuide", B, "wait 1", "tree TipNewbieGuide2", "wait 5",
            "call TipNewbieGuide2 IKnow", "show " + G + "NewbieGuide", "tap " + G + "NewbieGuide/bgGo/CardGo(Clone)", "tap " + G + "NewbieGuide/bgGo/CardGo(Clone)#1",
            "tap " + G + "NewbieGuide/bgGo/CardGo(Clone)#2", B, "wait 2", "show " + G + "PlayMain", "tree");
        Assert.Contains("NewbieGuide/bgGo/CurDealDrawBe/CurTex: DEAL", o);
        Assert.Contains("NewbieGuide/TipTex: Tap to place a bet", o);
        Assert.Contains("TipNewbieGuide2 (TipNewbieGuide2Controllers)", o);
        Assert.Contains("NewbieGuide/TipTex: Tap to draw new cards", o);
        // The guide's cards: J♥ 9♦ 8♠ J♣ J♠ dealt, 6♥ 6♠ drawn to the held jacks.
        string table = o.Substring(o.LastIndexOf("> show " + G));
        // A sprite index is value minus one, so [10] is a jack and [5] a six.
        foreach (var c in new[] { "Hearts[10]", "Clubs[10]", "Spades[10]", "Hearts[5]", "Spades[5]" })
            Assert.Contains("/CardBg: Card" + c, table);
        Assert.Contains("Winner/WinTex: Full House x9", table);
        Assert.Contains("TipNewbieGuide3 (TipNewbieGuide3Controllers)", o);
        // No mini-game appears in the tree after the guide's win.
        Assert.DoesNotContain("\nMiniGame", o);
        Assert.DoesNotContain("TipNewbieGuide1", p.Run("tree"));
    }
}
