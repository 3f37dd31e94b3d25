/*
 * Opens the pay table at the Double Double Bonus table and checks single amounts in its row
 * columns.
 */
using Xunit;

public class PayTableTests
{
    [Fact]
    public void PayTableShowsTheTablesGameInFiveColumnsPerCoin()
    {
        const string open = "call GamePlayDoubleDoubleBonus/PlayMain/Top OnPayTableBtnClick", row = "PayTable/ModePayTableBeList[7]/Value";
        // Row 7's Id is set to 8 and the table reopened, so that row shows item 8's pays.
        string o = new PlayerRun().Run("call TipNewbieGuide1 Skip", "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone)#8 StartPlay", "wait 2",
            open, "set PayTable/ModePayTableBeList[7] ModePayTableBe.Id 8", "back", open, "show PayTable");
        Assert.Contains(row + "1/Amount3: 400\n", o);
        Assert.Contains(row + "3/Amount13: 1\n", o);
        Assert.Contains(row + "4/Amount1: 250\n", o);
        Assert.Contains(row + "5/Amount1: 800\n", o);
        // Row 0 prints nothing.
        Assert.DoesNotContain("ModePayTableBeList[0]/", o);
    }
}
