/*
 * Through the settings screen, switches the player to Traditional Chinese and checks a table
 * label. It then checks that the choice persists into a second session and that picking language 0
 * brings English labels back.
 */
using System.Linq;
using Xunit;

public class LanguageJobTests
{
    const string Row = "Setting/SettingItemBeList[0]";
    /// <summary>
    /// Sets row 0 to the Trainer type and reopens Settings, so the row shows that setting's state.
    /// </summary>
    static readonly string[] Open = { "call Home OnSettingBtnClick", "set " + Row + " SettingItemBe.Type Trainer", "back", "call Home OnSettingBtnClick", "show Setting" };

    [Fact]
    public void ChineseTraditionalFromSettingsChangesLabelsAndSurvivesRestart()
    {
        var p = new PlayerRun();
        // Two language clicks, 2 then 7; the labels checked afterwards are the Traditional Chinese
        // ones.
        string first = p.Run("back", "call Home OnSettingBtnClick", "call Setting OnLanguageClick 2", "call Setting OnLanguageClick 7",
            "back", "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone) StartPlay", "show GamePlayJackOrBetter/PlayMain/Bottom/CurDealDrawBe");
        Assert.Contains("CurDealDrawBe/CurTex: 發牌", first);
        string again = p.Run(Open);
        Assert.Contains(Row + "/IconTex: 開", again);
        Assert.Contains("Setting/LanguageIma: Localization/ChineseTraditional", again);
        Assert.Contains(Row + "/IconTex: ON", p.Run(new[] { "call Home OnSettingBtnClick", "call Setting OnLanguageClick 0", "back" }.Concat(Open).ToArray()));
    }
}
