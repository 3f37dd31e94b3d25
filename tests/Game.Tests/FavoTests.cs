/*
 * End-to-end and rule checks of the card collection: filling the energy bar, opening a box, the
 * book, selling duplicates and group or book rewards. FavoTests drives the player process through
 * two sessions that share one data folder, so the second session shows what was saved.
 * FavoRuleTests run in process and set model and config state directly. They measure chip changes
 * with Paid, and any config weights they change are restored in a finally block.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FavoTests
{
    [Fact]
    public void BetsFillTheBoxWhoseCardTheBookShowsAfterARestart()
    {
        // `tile` opens the book from the third home list item; `g` is group item 11 in the book;
        // `box` is the list of opened box results.
        const string t = "GamePlayJackOrBetter/PlayMain/", tile = "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone)#2 StartPlay",
            g = "FavoGroup/CurFavoGroupItemManageBe/FavoGroupItemBeList[11]", box = t + "Front/CurFavoBoxOpenManagers/FavoBoxResultList";
        var hand = new[] { "call " + t + "Bottom DealDraw", "wait 1", "call " + t + "Bottom DealDraw", "call " + t + "Bottom DealDraw", "wait 2" };
        var player = new PlayerRun();
        // 34 hands at 500 add 3 energy each; with seed 1 the second box holds card 57 (group 11, star 1).
        string play = player.Run(new[] { "call TipNewbieGuide1 Skip", "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone) StartPlay", "wait 2",
            "call " + t + "Bottom OnBetBase", "call BetBase/CurBetBaseItemManageBe/ContentRectTransform/ItemGo(Clone)#3 SetBetBase", "call " + t + "Bottom Bet 5" }
            .Concat(Enumerable.Repeat(hand, 34).SelectMany(x => x)).Concat(new[] { "show " + t + "Top/CurFavoBoxManager", "call " + t + "Top/CurFavoBoxManager OnFavoBoxClick",
            "wait 1.5", "call " + t + "Front/CurFavoBoxOpenManagers Select 1", "wait 1", "show " + box + "[1]", "wait 1", "show " + t + "Front", "wait 2", "show " + t + "Top/CurFavoBoxManager" }).ToArray());
        // 34 × 3 = 102 against a full amount of 100, so the bar reads past full before the box
        // opens.
        Assert.Contains("CurFavoBoxManager/BarText: 102/100", play);
        Assert.Contains(box + "[1]/IconIma: Textures/FavoIcon/Group11/favo_57", play);
        // Only the picked box's card is pinned; the other two boxes are checked just for showing
        // an icon.
        Assert.Contains(box + "[0]/IconIma: ", play);
        Assert.Contains(box + "[2]/IconIma: ", play);
        // Opening the box spends the full 100 and keeps the 2 over, so the bar restarts at 2.
        Assert.Contains("CurFavoBoxManager/BarText: 2/100", play);
        Assert.DoesNotContain("Exception", play);
        // This second session reads the saved collection. The item's Group is set to 11 and the
        // book is reopened so that the item shows that group.
        string book = player.Run(tile, "set " + g + " FavoGroupItemBe.Group 11", "back", tile, "show " + g, "call " + g + " Select", "call FavoItems/FavoItemList[1] Select", "show FavoItems");
        Assert.Contains(g + "/CurCountTex: 1/5", book);
        Assert.Contains("FavoItems/FavoItemList[1]/Icon: Textures/FavoIcon/Group11/favo_57", book);
        Assert.Contains("FavoItems/CurFavoSell/NameTex: Guitar", book);
        Assert.Contains("FavoItems/CurFavoSell/DateText: Unlocked", book);
    }
}

[Collection("InProcess")]
public class FavoRuleTests
{
    /// <summary>
    /// Thirty frames let the navigated scene initialise before the controller is looked up.
    /// </summary>
    static T Open<T>(string scene) where T : BaseSceneController
    {
        InProcess.Start();
        MainController.Instance.NavigateTo(scene, true);
        InProcess.Frames(30);
        return InProcess.Find<T>();
    }

    /// <summary>
    /// The result is the chip change caused by act; it is negative if act spends chips.
    /// </summary>
    static long Paid(Action act)
    {
        InProcess.Start();
        long before = UserModel.Instance.Chip;
        act();
        return UserModel.Instance.Chip - before;
    }

    // A box pick at a table brings a group's last card: its panel shows, back collects it once, and the next DEAL deals.
    [Fact]
    public void BoxPickThatEndsAGroupShowsItsPanelAndBackCollectsItOnce()
    {
        InProcess.Start();
        TipNewbieGuide1Controllers.Instance?.Skip();
        FavoModel.Instance.Intial();
        var config = ConfigSettingModel.Instance;
        Favo last = config.Favos.Favo.Last();
        // The group of the last configured card is filled except for that card, so one more card
        // completes it.
        foreach (Favo favo in config.Favos.Favo.Where(f => f.Group == last.Group && f != last))
        {
            FavoModel.Instance.FavoCollectAdd(favo.Group, favo.Id);
        }
        // The box's draw is weighted by Prop: here it can only give a collectible, and only the group's last card.
        var favoProps = config.Favos.Favo.Select(f => f.Prop).ToList();
        var rewardProps = config.FavoReward.FavoRewardItem.Select(r => r.Prop).ToList();
        // Weights are forced so the box can only give the last card and only a reward item of type
        // 0.
        config.Favos.Favo.ForEach(f => f.Prop = f == last ? 1 : 0);
        config.FavoReward.FavoRewardItem.ForEach(r => r.Prop = r.Type == 0 ? 1 : 0);
        // The config is a shared singleton, so the finally block puts the original weights back
        // for later tests.
        try
        {
            UnityEngine.Object.FindObjectsOfType<LevelItemBe>().First(i => i.CurMode != null && i.CurMode.Name == "Jacks or Better").StartPlay();
            InProcess.Frames(120);
            var table = GamePlayBaseControllers.InstanceBase;
            // Setting energy to the full amount lets the box open at once.
            FavoModel.Instance.FavoEnergy = config.FavoEnergy.FullAmount;
            InProcess.Frames(2);
            table.CurPlayTopBe.CurFavoBoxManager.OnFavoBoxClick();
            InProcess.Frames(90);
            table.CurPlayFrontBe.CurFavoBoxOpenManagers.Select(1);
            InProcess.Frames(200);
            FavoGroupFinishManager finish = table.CurPlayFrontBe.CurFavoGroupFinishManager;
            Assert.True(finish.gameObject.activeInHierarchy);
            Assert.Equal(config.FavoReward.SuitReward.ToString(), finish.AmountTex.text);
            // Pressing back and then calling OnCollect together pay SuitReward exactly once.
            Assert.Equal(config.FavoReward.SuitReward, Paid(() => { table.OnBackKeyPressed(); finish.OnCollect(); InProcess.Frames(30); }));
            Assert.False(finish.gameObject.activeSelf);
            table.CurPlayBottomBe.DealDraw();
            InProcess.Frames(60);
            // A dealt card shows a face sprite named Card<Suit>[n], so all five matching means the
            // DEAL went through after the panel closed.
            Assert.All(table.CardDeal, c => Assert.Matches(@"^Card(Spades|Hearts|Diamonds|Clubs)\[", c.CardBg.sprite.name));
        }
        finally
        {
            for (int i = 0; i < favoProps.Count; i++) config.Favos.Favo[i].Prop = favoProps[i];
            for (int i = 0; i < rewardProps.Count; i++) config.FavoReward.FavoRewardItem[i].Prop = rewardProps[i];
        }
    }

    [Fact]
    public void DuplicateSellsForItsStarRewardAndOneCopyStays()
    {
        InProcess.Start();
        FavoModel.Instance.Intial();
        // The same card is added twice, so its count starts at 2.
        FavoModel.Instance.FavoCollectAdd(2, 12);
        FavoModel.Instance.FavoCollectAdd(2, 12);
        FavoItemsControllers.Group = 2;
        FavoItemsControllers items = Open<FavoItemsControllers>("FavoItems");
        items.FavoItemList[1].Select();
        // The second OnSell pays nothing, so the total is one Star1Reward and one copy remains.
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.Star1Reward, Paid(() => { items.CurFavoSell.OnSell(); items.CurFavoSell.OnSell(); }));
        Assert.Equal("1", items.FavoItemList[1].CountText.text);
        Assert.False(items.CurFavoSell.SellBtn.interactable);
        MainController.Instance.Close(items);
    }

    [Fact]
    public void WholeBookPaysOnceWhenEveryGroupIsDone()
    {
        InProcess.Start();
        FavoModel.Instance.Intial();
        FavoGroupControllers.BackType = 1;
        long paid = Paid(() =>
        {
            // Claiming on an empty book pays nothing, as the single Suit20Reward total below
            // shows.
            Open<FavoGroupControllers>("FavoGroup").GetReward();
            FavoGroupControllers.Instance.OnBackKeyPressed();
            foreach (Favo favo in ConfigSettingModel.Instance.Favos.Favo)
            {
                FavoModel.Instance.FavoCollectAdd(favo.Group, favo.Id);
            }
            FavoGroupControllers book = Open<FavoGroupControllers>("FavoGroup");
            Assert.True(book.RewardBtn.gameObject.activeSelf);
            book.GetReward();
            book.OnBackKeyPressed();
            // After the claim, a freshly opened book hides the reward button.
            Assert.False(Open<FavoGroupControllers>("FavoGroup").RewardBtn.gameObject.activeSelf);
            book.OnBackKeyPressed();
        });
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.Suit20Reward, paid);
        Assert.True(HomeControllers.Instance.gameObject.activeSelf);
    }
}
