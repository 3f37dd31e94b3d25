using System;
using Xunit;

public class BonusTests
{
    [Fact]
    public void TimedBonusOnHomeThenViewAdPopupPaysBothOnce()
    {
        var player = new PlayerRun();
        string first = player.Run("call Home/CurBonusBe BonusGet", "wait 4", "show TipViewAd", "call TipViewAd ViewAd", "back", "wait 2", "show Home/curChipStepBe");
        Assert.Contains("TipViewAd/TipAmountTex: x 1000", first);
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 23,000", first);
        string again = player.Run("call Home/CurBonusBe BonusGet", "wait 4", "show");
        Assert.Contains("Home/CurBonusBe/curTimeLeftText: 0:29:", again);
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 23,000", again);
        Assert.DoesNotContain("TipViewAd/", again);
    }
}

[Collection("InProcess")]
public class BonusRuleTests
{
    [Fact]
    public void TimedBonusPaysWhenDueThenWaitsTheInterval()
    {
        InProcess.Start();
        Bonus bonus = ConfigSettingModel.Instance.Common.Bonus;
        UserModel user = UserModel.Instance;
        long before = user.Chip;
        user.ChipBonusTime = DateTime.MinValue;
        user.ChipBonusGet();
        user.ChipBonusGet();
        Assert.Equal(before + bonus.Amount, user.Chip);
        Assert.InRange(user.ChipBonusTimeSpan().TotalMinutes, bonus.Minute - 1, bonus.Minute);
    }

    [Fact]
    public void BankruptBonusRunsOutForTheDayAndRenewsTheNext()
    {
        InProcess.Start();
        BonusBroken broken = ConfigSettingModel.Instance.Common.BonusBroken;
        UserModel user = UserModel.Instance;
        long before = user.Chip;
        user.ChipBonusBrokenTime = DateTime.Today;
        user.ChipBonusBrokenCount = broken.Count;
        for (int i = 0; i < broken.Count; i++)
        {
            Assert.True(user.ChipBonusBrokenEnable());
            user.ChipBonusBrokenGet();
        }
        Assert.False(user.ChipBonusBrokenEnable());
        Assert.Equal(before + broken.Count * broken.Amount, user.Chip);
        user.ChipBonusBrokenTime = DateTime.Today.AddDays(-1);
        Assert.True(user.ChipBonusBrokenEnable());
        Assert.Equal(broken.Count, user.ChipBonusBrokenCount);
    }
}
