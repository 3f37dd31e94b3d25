using System;
using Language;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void SwitchingLanguageReloadsAndRaisesChanged()
    {
        CurrentLanguage.Language = "English";
        Assert.Equal("DEAL", LanguageService.Instance.GetFromFile("Common", "Deal"));
        int raised = 0;
        Action count = () => raised++;
        LanguageService.Changed += count;
        CurrentLanguage.Language = "ChineseTraditional";
        LanguageService.Instance.LoadContent();
        LanguageService.Changed -= count;
        Assert.Equal(1, raised);
        Assert.Equal("發牌", LanguageService.Instance.GetFromFile("Common", "Deal"));
    }

    [Fact]
    public void UnknownLanguageFallsBackToEnglish()
    {
        CurrentLanguage.Language = "Klingon";
        Assert.Equal("English", LanguageService.Instance.Language.Name);
        Assert.Equal("DRAW", LanguageService.Instance.GetFromFile("Common", "Draw", "x"));
    }

    [Fact]
    public void MissingKeyGivesDefaultFormatted()
    {
        Assert.Equal("7 Chips", LanguageService.Instance.GetFromFile("Favo", "NoSuchKey", "{0} Chips", 7));
    }
}
