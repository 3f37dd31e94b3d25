using System.Linq;
using Xunit;

public class LevelAchievementTests
{
    [Fact]
    public void FiveVideosCompleteATierThatHomeBadgesAndTheAchievementScreenPaysOnce()
    {
        var player = new PlayerRun();
        const string row = "Achievement/CurAchievementItemManageBe/ContentRectTransform/ItemGo(Clone)#2";
        string first = player.Run(Enumerable.Repeat(new[] { "call Home OnFreeChipsBtnClick", "wait 4" }, 5).SelectMany(x => x)
            .Concat(new[] { "show Home", "call Home OnAchievementBtnClick", "call " + row + " AwardGet", "wait 2", "call " + row + " AwardGet", "wait 2", "show" }).ToArray());
        Assert.Contains("Home/AchievementTex: 1", first);
        Assert.Contains(row + "/DesTex: Watch 50 videos", first);
        Assert.Contains("Home/AchievementTex: 0", first);
        Assert.Contains("Home/curChipStepBe/CurText: 28,500", player.Run("show Home/curChipStepBe"));
    }
}
