/*
 * Opens More Games from Home, checks the listed names, and checks that Go on the third and second
 * items prints an OpenURL with each game's link.
 */
using Xunit;

public class MoreGameTests
{
    [Fact]
    public void MoreGamesListsTheGamesAndOpensTheirLinks()
    {
        const string list = "TipMoreGame/CurMoreGameItemManageBe/ContentRectTransform/ItemGo(Clone)";
        string o = new PlayerRun().Run("back", "call Home OnMoreGameBtnClick", "show TipMoreGame", "call " + list + "#3 Go", "call " + list + "#2 Go");
        Assert.Contains(list + "/CurNameTex: Bingo Holiday", o);
        Assert.Contains(list + "#7/CurNameTex: NINJA DOZER", o);
        Assert.Contains(list + "#2/CurNameTex: BLACKJACK", o);
        Assert.Contains("OpenURL https://app.appsflyer.com/com.melrarel.games.farmdozer?pid=Blackjack2_moregames_icon&c=icon_20160612", o);
        Assert.Contains("OpenURL https://app.appsflyer.com/com.velsanor.games.blackjack21.free.chips?pid=VideoPoker_moregames_icon", o);
    }
}
