using Xunit;

public class LevelAchievementTests
{
    [Fact]
    public void FiveVideosCompleteATierThatHomeBadgesAndTheAchievementScreenPaysOnce()
    {
        var player = new PlayerRun();
        var lines = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 5; i++)
        {
            lines.AddRange(new[] { "call Home OnFreeChipsBtnClick", "wait 8", "call TipGetChips OnBackKeyPressed" });
        }
        const string row = "Achievement/CurAchievementItemManageBe/ContentRectTransform/ItemGo(Clone)#2";
        lines.AddRange(new[] { "show Home", "call Home OnAchievementBtnClick", "call " + row + " AwardGet", "wait 2", "call " + row + " AwardGet", "wait 2", "show" });
        string first = player.Run(lines.ToArray());
        Assert.Contains("Home/AchievementTex: 1", first);
        Assert.Contains(row + "/DesTex: Watch 50 videos", first);
        Assert.Contains("Home/AchievementTex: 0", first);
        Assert.Contains("Home/curChipStepBe/CurText: 28,500", player.Run("show Home/curChipStepBe"));
    }
}
