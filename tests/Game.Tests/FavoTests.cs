using System;
using UnityEngine;
using Xunit;

[Collection("InProcess")]
public class FavoRuleTests
{
    static T Open<T>(string scene) where T : BaseSceneController
    {
        InProcess.Start();
        MainController.Instance.NavigateTo(scene, true);
        InProcess.Frames(30);
        return InProcess.Find<T>();
    }

    static long Paid(Action act)
    {
        InProcess.Start();
        long before = UserModel.Instance.Chip;
        act();
        return UserModel.Instance.Chip - before;
    }

    [Fact]
    public void FinishedGroupPaysItsRewardOnce()
    {
        InProcess.Start();
        FavoModel.Instance.Intial();
        string added = "";
        for (int id = 16; id <= 20; id++)
        {
            added += FavoModel.Instance.FavoCollectAdd(3, id);
        }
        Assert.Equal("000010", added + FavoModel.Instance.FavoCollectAdd(3, 16));
        GameObject go = new GameObject("Finish");
        FavoGroupFinishManager finish = go.AddComponent<FavoGroupFinishManager>();
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.SuitReward, Paid(() =>
        {
            for (int shown = 0; shown < 2; shown++)
            {
                finish.Intial();
                finish.OnCollect();
                finish.OnCollect();
            }
        }));
        UnityEngine.Object.Destroy(go);
    }

    [Fact]
    public void DuplicateSellsForItsStarRewardAndOneCopyStays()
    {
        InProcess.Start();
        FavoModel.Instance.Intial();
        FavoModel.Instance.FavoCollectAdd(2, 12);
        FavoModel.Instance.FavoCollectAdd(2, 12);
        FavoItemsControllers.Group = 2;
        FavoItemsControllers items = Open<FavoItemsControllers>("FavoItems");
        items.FavoItemList[1].Select();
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
            Assert.False(Open<FavoGroupControllers>("FavoGroup").RewardBtn.gameObject.activeSelf);
            book.OnBackKeyPressed();
        });
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.Suit20Reward, paid);
        Assert.True(HomeControllers.Instance.gameObject.activeSelf);
    }
}
