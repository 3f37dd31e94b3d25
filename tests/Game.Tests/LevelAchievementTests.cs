/*
 * Plays through the player process: five free-chip claims, two claims on achievement #2, then
 * eighteen hands at the first table. The first session checks that the tier pays once and that the
 * unlock hint appears. A second session on the same data checks the saved level and achievement
 * progress.
 */
using System.Linq;
using Xunit;

public class LevelAchievementTests
{
    [Fact]
    public void AVideoTierPaysOnceThenHandsLevelUpWithTheUnlockHintAndCountTowardsAchievements()
    {
        const string t = "GamePlayJackOrBetter/PlayMain/", list = "Achievement/CurAchievementItemManageBe/ContentRectTransform/ItemGo(Clone)";
        var hand = new[] { "call " + t + "Bottom DealDraw", "wait 1", "call " + t + "Bottom DealDraw", "call " + t + "Bottom DealDraw", "wait 2", "show " + t + "Front/CurUnlockHintBe" };
        var player = new PlayerRun();
        string first = player.Run(new[] { "call TipNewbieGuide1 Skip" }.Concat(Enumerable.Repeat(new[] { "call Home OnFreeChipsBtnClick", "wait 4" }, 5).SelectMany(x => x))
            .Concat(new[] { "show Home", "call Home OnAchievementBtnClick", "call " + list + "#2 AwardGet", "wait 2", "call " + list + "#2 AwardGet", "wait 2", "show", "back",
                "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone) StartPlay", "wait 2" })
            .Concat(Enumerable.Repeat(hand, 18).SelectMany(x => x)).ToArray());
        Assert.Contains("Home/FrontGo/CurAchievementBe/NameTex: Movie Fan", first);
        Assert.Contains("Home/AchievementTex: 1", first);
        Assert.Contains(list + "#2/DesTex: Watch 50 videos", first);
        Assert.Contains("Home/AchievementTex: 0", first);
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 28,500", first);
        Assert.Contains(t + "Front/CurUnlockHintBe/ModeText: Bally's All American unlocked !", first);
        string again = player.Run("call Home OnAchievementBtnClick", "show");
        Assert.Contains("Home/curLevelBe/CurLevelText: 2", again);
        // Each of the 18 hands counts once towards the first achievement's 100.
        Assert.Contains(list + "/CurAchievementProcessBe/ProcessTex: 18/100", again);
        Assert.Contains(list + "#2/DesTex: Watch 50 videos", again);
    }
}

[Collection("InProcess")]
public class LevelRuleTests
{
    // A saved user with no unlock list counts every mode its level has reached.
    [Fact]
    public void UnlockCountNeedsNoSavedUnlockList()
    {
        // With no saved unlock list and level 100, UnlockDetect must count every mode; the user's
        // real values are restored in finally.
        InProcess.Start();
        UserModel user = UserModel.Instance;
        var ids = user.ModeUnlockIds;
        int level = user.Level;
        user.ModeUnlockIds = null;
        user.Level = 100;
        try
        {
            AchievementModel.Instance.UnlockDetect();
            Assert.Equal(ConfigSettingModel.ModesDefaultOrderByIndex().Count, AchievementModel.UnlockCount);
        }
        finally
        {
            user.ModeUnlockIds = ids;
            user.Level = level;
        }
    }
}
