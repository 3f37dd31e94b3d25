/*
 * Checks starting chips and level on Home, then bets 5 at the sixth table and deals. A second
 * session shows the lowered balance: 20,000 − 50 = 19,950.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void HomeStartsWithConfiguredChipsAndKeepsAChangeAfterRestart()
    {
        var player = new PlayerRun();
        const string table = "GamePlayDeucesWild/PlayMain/Bottom";
        string first = player.Run("show Home", "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone)#5 StartPlay", "wait 2",
            "call " + table + " Bet 5", "call " + table + " DealDraw");
        Assert.Contains("Home/curChipStepBe/CurText: 20,000", first);
        Assert.Contains("Home/curLevelBe/CurLevelText: 1", first);
        Assert.Contains("ItemGo(Clone)#2/Btn_Icon: Icon_Favo", first);
        Assert.Contains("Home/curChipStepBe/CurText: 19,950", player.Run("show Home/curChipStepBe"));
    }
}
