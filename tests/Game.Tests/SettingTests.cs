/*
 * Sets every settings row's type, turns each one on and follows the links, then checks in a second
 * session which states persisted. A separate test runs the rate dialog's three choices.
 */
using System.Linq;
using Xunit;

public class SettingTests
{
    const string Row = "Setting/SettingItemBeList[";
    static readonly string[] Types = { "Music", "Sound", "DoubleSpeed", "Trainer", "DiceGame", "CardGame", "Email", "Privacy" };

    // Settings opened from Home, each row given the Type the scene held, reopened so every row shows its state.
    static string[] Open(params string[] then) => new[] { "back", "call Home OnSettingBtnClick" }
        .Concat(Types.Select((t, i) => "set " + Row + i + "] SettingItemBe.Type " + t))
        .Concat(new[] { "back", "call Home OnSettingBtnClick" }).Concat(then).ToArray();

    [Fact]
    public void RowsToggleTheirSettingsWhichSurviveARestartAndLinksOpen()
    {
        var p = new PlayerRun();
        // Every row gets Set true before the more-games link is opened.
        string first = p.Run(Open(Types.Select((t, i) => "call " + Row + i + "] Set true")
            .Concat(new[] { "call Setting OnMoreBtnClick" }).ToArray()));
        Assert.Contains("OpenURL mailto:support@pokertrainer.example?subject=Video%20Poker%20Trainer%20-%20Support&body=", first);
        Assert.Contains("OpenURL http://wps.partner.example/privacy.html", first);
        Assert.Contains("OpenURL http://www.studio.example/moregames/index.html", first);
        string again = p.Run(Open("show Setting"));
        // Read back in a new session: rows 0 and 1 show the off sprite, row 2 ON, and rows 3 to 5
        // OFF.
        foreach (var i in new[] { 0, 1 }) Assert.Contains(Row + i + "]/StateBtn: OffSpr", again);
        Assert.Contains(Row + "2]/IconTex: ON", again);
        foreach (var i in new[] { 3, 4, 5 }) Assert.Contains(Row + i + "]/IconTex: OFF", again);
    }

    [Fact]
    public void RateOpensTheStoreOrMailAndCloses()
    {
        string[] rate = { "call Home OnSettingBtnClick", "call Setting OnRateBtnClick" };
        // Three passes through the rate dialog; after the no-remind choice the dialog is left
        // inactive.
        string o = new PlayerRun().Run(new[] { "back" }.Concat(rate).Concat(new[] { "call Rate OnGreatBtnClick" }).Concat(rate)
            .Concat(new[] { "call Rate OnWorseBtnClick" }).Concat(rate).Concat(new[] { "call Rate OnNoRemindBtnClick", "tree Rate" }).ToArray());
        Assert.Contains("OpenURL market://details?id=YOUR_APP_ID", o);
        Assert.Contains("OpenURL mailto:support@videopoker.example?subject=Video%20Poker%20Trainer%20-%20Support&body=%0a%0a%0a", o);
        Assert.Contains("Rate [inactive]", o);
    }
}
