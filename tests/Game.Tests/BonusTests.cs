/*
 * Checks the chip bonuses: the timed bonus and its ad offer pay once per interval, a bankrupt
 * player is topped up, a hands-filled balloon pays, and the user model keeps the bonus rules.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class BonusTests
{
    [Fact]
    public void TimedBonusOnHomeThenViewAdPopupPaysBothOnce()
    {
        var player = new PlayerRun();
        // Claims the timed bonus, waits for the ad offer, views the ad and closes it with back
        // before reading the balance.
        string first = player.Run("call Home/CurBonusBe BonusGet", "wait 4", "show TipViewAd", "call TipViewAd ViewAd", "back", "wait 2", "show Home/curChipStepBe");
        Assert.Contains("TipViewAd/TipAmountTex: x 1000", first);
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 23,000", first);
        string again = player.Run("call Home/CurBonusBe BonusGet", "wait 4", "show");
        // A second claim inside the interval pays nothing: the timer reads 0:29, the balance stays
        // at 23,000 and no ad popup appears.
        Assert.Contains("Home/CurBonusBe/curTimeLeftText: 0:29:", again);
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 23,000", again);
        Assert.DoesNotContain("TipViewAd/", again);
    }

    [Fact]
    public void ABrokePlayerIsToppedUpOnHomeAndHandsFillTheBalloonPaidThroughTheNativeAd()
    {
        const string t = "GamePlayJackOrBetter/PlayMain/", play = "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone) StartPlay";
        var hand = new[] { "call " + t + "Bottom DealDraw", "wait 1", "call " + t + "Bottom DealDraw", "call " + t + "Bottom DealDraw", "wait 2" };
        var player = new PlayerRun();
        // Seed 1 loses four hands at 5,000; the player quits without claiming the top-up.
        string broke = player.Run(new[] { "call TipNewbieGuide1 Skip", play, "wait 2", "call " + t + "Bottom OnBetBase",
            "call BetBase/CurBetBaseItemManageBe/ContentRectTransform/ItemGo(Clone)#6 SetBetBase", "call " + t + "Bottom Bet 5" }
            .Concat(Enumerable.Repeat(hand, 4).SelectMany(x => x)).Concat(new[] { "show TipGetChipsBroken" }).ToArray());
        // Four lost hands of 5,000 take the 20,000 start to nothing, which opens the bankrupt
        // offer of 5,000.
        Assert.Contains("TipGetChipsBroken/AmountTex: x5000", broke);
        string o = player.Run(new[] { "call TipGetChipsBroken Claim", "wait 2", "show Home/curChipStepBe", play, "wait 2" }
            .Concat(Enumerable.Repeat(hand, 10).SelectMany(x => x))
            .Concat(new[] { "call " + t + "Top OnHomeBtnClick", "wait 2", "show Home", "call Home OnBallonBtnClick", "back", "wait 2", "show Home/curChipStepBe" }).ToArray());
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 5,000", o);
        Assert.Contains("Home/BallonBonusAmountTex: 100", o);
        long[] chips = Regex.Matches(o, @"CurNumberStep: ([\d,]+)").Select(m => long.Parse(m.Groups[1].Value.Replace(",", ""))).ToArray();
        // The regex collects every balance shown, in order; the last two are Home before and after
        // the balloon, which must differ by its 100.
        Assert.Equal(chips[^2] + 100, chips[^1]);
        Assert.Contains("Home/BallonBonusAmountTex: 0", player.Run("show Home"));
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
        // MinValue makes the bonus due, so the first claim pays and the second, made at once
        // after, finds the new wait running.
        user.ChipBonusTime = DateTime.MinValue;
        Assert.True(user.ChipBonusGet());
        Assert.False(user.ChipBonusGet());
        Assert.Equal(before + bonus.Amount, user.Chip);
        // The wait just set lies between one minute short of the interval and the full interval.
        Assert.InRange(user.ChipBonusTimeSpan().TotalMinutes, bonus.Minute - 1, bonus.Minute);
    }

    [Fact]
    public void BankruptBonusRunsOutForTheDayAndRenewsTheNext()
    {
        InProcess.Start();
        BonusBroken broken = ConfigSettingModel.Instance.Common.BonusBroken;
        UserModel user = UserModel.Instance;
        long before = user.Chip;
        // Today's date with a full count leaves every daily top-up available; the loop spends them
        // all.
        user.ChipBonusBrokenTime = DateTime.Today;
        user.ChipBonusBrokenCount = broken.Count;
        for (int i = 0; i < broken.Count; i++)
        {
            Assert.True(user.ChipBonusBrokenEnable());
            Assert.True(user.ChipBonusBrokenGet());
        }
        Assert.False(user.ChipBonusBrokenEnable());
        Assert.Equal(before + broken.Count * broken.Amount, user.Chip);
        // Moving the date to yesterday makes the bonus available again, with the count back at its
        // full value.
        user.ChipBonusBrokenTime = DateTime.Today.AddDays(-1);
        Assert.True(user.ChipBonusBrokenEnable());
        Assert.Equal(broken.Count, user.ChipBonusBrokenCount);
    }
}
