/*
 * In-process checks of LanguageService: reloading on a language change and raising Changed,
 * falling back to English for an unknown name, and formatting a default for a missing key. The
 * last test gathers every key the source asks for by literal, plus fixed item and achievement
 * keys. It then asserts that each of the three language folders defines all of them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Language;
using Xunit;

[Collection("InProcess")]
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
        // One Changed is counted across the setting and the explicit LoadContent together.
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
        // When the key exists, the default argument "x" is ignored.
        Assert.Equal("DRAW", LanguageService.Instance.GetFromFile("Common", "Draw", "x"));
    }

    [Fact]
    public void MissingKeyGivesDefaultFormatted()
    {
        Assert.Equal("7 Chips", LanguageService.Instance.GetFromFile("Favo", "NoSuchKey", "{0} Chips", 7));
    }

    [Fact]
    public void EveryKeyTheCodeAsksForIsInEveryFile()
    {
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "001_UnityUtilities/src"))) root = Path.GetDirectoryName(root);
        // The regex only catches calls whose file and key are both string literals;
        // GetFromFile("Common", "Deal") becomes "Common:Deal". FavoItem1 to FavoItem100 and each
        // achievement's Name and NameDes are added.
        var keys = Directory.GetFiles(Path.Combine(root, "001_UnityUtilities/src"), "*.cs", SearchOption.AllDirectories)
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "GetFromFile\\(\"(\\w+)\", *\"([^\"]+)\" *[,)]").Select(m => m.Groups[1].Value + ":" + m.Groups[2].Value))
            .Concat(Enumerable.Range(1, 100).Select(i => "Favo:FavoItem" + i))
            .Concat(XDocument.Load(Path.Combine(root, "001_UnityUtilities/Resources/ConfigSetting.xml")).Descendants("AchievementItem")
                .SelectMany(a => new[] { "Common:" + a.Attribute("Name").Value, "Common:" + a.Attribute("Name").Value + "Des" }))
            .Distinct().ToList();
        // Guards against the scan silently matching nothing.
        Assert.True(keys.Count > 150);
        foreach (string lang in new[] { "English", "ChineseSimplified", "ChineseTraditional" })
        {
            var have = new[] { "Common", "Favo" }.SelectMany(f => XDocument.Load(Path.Combine(root, "001_UnityUtilities/Resources/Language", lang, f + ".xml"))
                .Descendants("Item").Select(i => f + ":" + i.Attribute("Key").Value)).ToHashSet();
            // The failure lists each missing key with its language prefix.
            Assert.Empty(keys.Where(k => !have.Contains(k)).Select(k => lang + " " + k));
        }
    }
}
