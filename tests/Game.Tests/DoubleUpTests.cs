/*
 * Wins a first hand at a fixed seed, then plays the card and dice double-ups and checks what each
 * pays into the balance; with both games switched off in settings, a win pays straight in and no
 * double-up opens.
 */
using Xunit;

public class DoubleUpTests
{
    // The table's first hand at this seed wins (seed 4: 450, a full house; seed 5: 50); the win opens a double-up.
    const string Won = TrainerTests.Dealt + "\n" + TrainerTests.Deal + "\ncall Tip OnOK\n" + TrainerTests.Deal + "\nwait 5\ncall TipCloseMiniGame OnOK\nwait 1",
        Chips = "show " + TrainerTests.Play + "Top/CurChipStepPlayBe", Card = "call MiniGameCard ", Dice = "call MiniGameDice ";

    [Fact]
    public void CardAndDiceDoubleTheWinAndCollectPays()
    {
        var dice = new PlayerRun { Seed = 4 };
        string d = dice.Run(Won, Dice + "Small", "wait 2", "show MiniGameDice", Dice + "Big", "wait 2", Dice + "Big", "wait 2", "show MiniGameDice", Dice + "GetWinAmount", "wait 2", Chips);
        Assert.Contains("curDiceBe1/curFrameImage: Dice[3]\nMiniGameDice/curDiceBe2/curFrameImage: Dice[2]", d);
        Assert.Contains("Collect/ChipWin/CurNumberStep: 450\n", d);
        Assert.Contains("curDiceBe1/curFrameImage: Dice[5]\nMiniGameDice/curDiceBe2/curFrameImage: Dice[5]", d);
        Assert.Contains("Collect/ChipWin/CurNumberStep: 900\n", d);
        // 20,850 is the 20,000 start less the 50 stake plus the doubled 900.
        Assert.Contains("CurChipStepPlayBe/CurNumberStep: 20,850\n", d);
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 20,850", dice.Run("show Home/curChipStepBe"));
        string c = new PlayerRun { Seed = 5 }.Run(Won, Card + "Black", "wait 2", Card + "Spades", "wait 2", "show MiniGameCard/bg", Card + "Red", "wait 3", "tree", Chips);
        // Card 50 is a spade, so both Black and Spades win, taking 50 to 100 and then to 400.
        Assert.Contains("Card#50/CardBg: CardSpades[0]\n", c);
        Assert.Contains("Card#51/CardBg: CardSpades[9]\n", c);
        Assert.Contains("Collect/ChipWin/CurNumberStep: 400\n", c);
        Assert.Contains("MiniGameCard [inactive]", c);
        // Card 51 is a spade, so the Red guess loses the 400 and the balance is the start less the
        // 50 stake.
        Assert.Contains("CurChipStepPlayBe/CurNumberStep: 19,950\n", c);
    }

    [Fact]
    public void BothSwitchedOffInSettingsMeansNoDoubleUp()
    {
        const string row = "Setting/SettingItemBeList[";
        // Both rows are given their types before Set true switches each game off.
        string o = new PlayerRun { Seed = 4 }.Run(BetBaseTests.Skip, "call Home OnSettingBtnClick", "set " + row + "0] SettingItemBe.Type CardGame", "set " + row + "1] SettingItemBe.Type DiceGame",
            "call " + row + "0] Set true", "call " + row + "1] Set true", "back", BetBaseTests.Enter, TrainerTests.Bet, TrainerTests.Deal, "call Tip OnOK", TrainerTests.Deal, "wait 5",
            "show " + TrainerTests.Play + "Front/Winner", Chips, "tree");
        Assert.Contains("Winner/WinChips: 50 Chips", o);
        // The 50 win goes straight to the balance: 19,950 after the stake, back to 20,000.
        Assert.Contains("CurChipStepPlayBe/CurNumberStep: 20,000\n", o);
        Assert.DoesNotContain("\nMiniGame", o);
    }
}
