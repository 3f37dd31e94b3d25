/*
 * Checks the bet base picker: a picked base sets the chip values and the stake, a base the balance
 * can't cover opens the store, and a partly filled last row counts in the list height.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Utilites.Security;
using Xunit;

public class BetBaseTests
{
    /// <summary>
    /// Table skips the newbie guide and enters a table from the Home level list; Item is completed
    /// with a list index.
    /// </summary>
    public const string Skip = "call TipNewbieGuide1 Skip", Enter = "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone) StartPlay\nwait 2",
        Table = Skip + "\n" + Enter, Bottom = "GamePlayJackOrBetter/PlayMain/Bottom",
        Item = "call BetBase/CurBetBaseItemManageBe/ContentRectTransform/ItemGo(Clone)#";

    // Seeds one saved user field between two runs, as a long play would leave it.
    internal static void Saved(PlayerRun p, string field, string value)
    {
        // Needs a finished Run to have written this file, as the empty Run before it in
        // BaseAboveTheChipsTakesNoBet does.
        string file = Path.Combine(p.Data, "PlayerPrefs.xml");
        var doc = XDocument.Load(file);
        var user = doc.Root.Elements().First(e => (string)e.Attribute("key") == "__data/__UserModel");
        // The record is decrypted, the text of every element with this name, up to the next tag,
        // is replaced, and the result is encrypted again.
        user.Value = Security.Encrypt(Regex.Replace(Security.Decrypt(user.Value), "<" + field + ">[^<]*", "<" + field + ">" + value));
        doc.Save(file);
    }

    [Fact]
    public void PickedBaseSetsTheBetChipsAndTheStake()
    {
        var p = new PlayerRun();
        string o = p.Run(Table, "call " + Bottom + " OnBetBase", "show BetBase", Item + "3 SetBetBase", "show " + Bottom,
            "call " + Bottom + " Bet 5", "call " + Bottom + " DealDraw", "tree");
        Assert.Contains("ItemGo(Clone)#8/Tex_BetBase: 5K", o);
        Assert.Contains("Bottom/ChipBetBaseTex: 100\n", o);
        Assert.Contains("Bottom/ChipBetBeList[4]/BetText: 500\n", o);
        Assert.Contains("BetBase [inactive]", o);
        // The stake is base 100 times five, so Home shows 19,500: the 20,000 the other tests start
        // from, less 500.
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 19,500", p.Run("show Home/curChipStepBe"));
    }

    [Fact]
    public void BaseAboveTheChipsTakesNoBet()
    {
        var p = new PlayerRun();
        p.Run();
        Saved(p, "Chip", "300");
        string o = p.Run(Table, "call " + Bottom + " OnBetBase", Item + "5 SetBetBase", "call " + Bottom + " DealDraw", "show GamePlayJackOrBetter/PlayMain/Top/CurChipStepPlayBe", "tree");
        Assert.Contains("CurChipStepPlayBe/CurNumberStep: 300\n", o);
        // With 300 chips the picked base leaves the balance untouched and the store popup opens.
        Assert.Contains("\nStoreFirst (", o);
    }
}

[Collection("InProcess")]
public class BetBaseRuleTests
{
    // Seven stakes take three rows of three: the list is tall enough to scroll the last one into view.
    [Fact]
    public void APartlyFilledLastRowCountsInTheListHeight()
    {
        InProcess.Start();
        MainController.Instance.NavigateTo("BetBase", true);
        InProcess.Frames(30);
        BetBaseItemManageBe list = InProcess.Find<BetBaseItemManageBe>();
        var common = ConfigSettingModel.Instance.Common;
        string stakes = common.BetBase;
        common.BetBase = "10,20,50,100,200,500,1000";
        try
        {
            list.Intial();
            // Seven stakes in rows of three need three rows, the last holding one, at 130 each.
            Assert.Equal(3 * 130f, list.ContentRectTransform.sizeDelta.y);
        }
        finally
        {
            common.BetBase = stakes;
            list.Intial();
            InProcess.Find<BetBaseControllers>().OnBackKeyPressed();
            InProcess.Frames(30);
        }
    }
}
