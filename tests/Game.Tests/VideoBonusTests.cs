/*
 * Tests the daily video bonus. The PlayerRun test watches videos until the day's views run out.
 * The in-process test sets VideoBonusCount and VideoBonusTime by hand and checks that Home refills
 * the count only when the last view fell before today.
 */
using System;
using System.Linq;
using Xunit;

[Collection("InProcess")]
public class VideoBonusTests
{
    const string Video = "call Home OnFreeChipsBtnClick";

    [Fact]
    public void EachVideoCreditsTheBonusUntilTheDaysViewsAreSpent()
    {
        var p = new PlayerRun();
        // Four more Video and wait 4 pairs, after the first video in the script.
        var four = Enumerable.Repeat(new[] { Video, "wait 4" }, 4).SelectMany(x => x);
        string o = p.Run(new[] { Video, "wait 4", "show TipGetChips", "call Home/curChipStepBe Buy", "show Store/CurStoreItemManageBe/ContentRectTransform", "back" }
            .Concat(four).Concat(new[] { Video, "show Tip", "show Home/curChipStepBe" }).ToArray());
        Assert.Contains("TipGetChips/AmountTex: 1500", o);
        Assert.Contains("VideoItemGo(Clone)/CountTex: 4", o);
        Assert.Contains("Tip/ContentTex: Thanks for watching.", o);
        // 20,000 plus five credited videos of 1,500 each gives 27,500; the sixth video only shows
        // the thanks tip.
        Assert.Contains("CurNumberStep: 27,500", o);
        Assert.Contains("Tip/ContentTex: Thanks for watching.", p.Run(Video, "show Tip"));
    }

    [Fact]
    public void HomeRefillsTheViewsOnTheNextDayOnly()
    {
        InProcess.Start();
        UserModel user = UserModel.Instance;
        user.VideoBonusCount = 0;
        user.VideoBonusTime = DateTime.Today;
        MainController.Instance.NavigateTo("Home");
        Assert.Equal(0, user.VideoBonusCount);
        // 23:00 yesterday is still before today's midnight, so Home refills the count to the
        // configured VideoAdCount.
        user.VideoBonusTime = DateTime.Today.AddDays(-1).AddHours(23);
        MainController.Instance.NavigateTo("Home");
        Assert.Equal(ConfigSettingModel.Instance.Common.VideoAdCount, user.VideoBonusCount);
    }
}
