using UnityEngine;
using Xunit;

[Collection("Models")]
public class FavoTests
{
    static UserModel Fresh()
    {
        new AeTrackerModel().Intial();
        new FavoModel().Intial();
        return new UserModel();
    }

    [Fact]
    public void FinishedGroupPaysItsRewardOnce()
    {
        UserModel user = Fresh();
        string added = "";
        for (int id = 16; id <= 20; id++)
        {
            added += FavoModel.Instance.FavoCollectAdd(3, id);
        }
        Assert.Equal("000010", added + FavoModel.Instance.FavoCollectAdd(3, 16));
        FavoGroupFinishManager finish = new GameObject("Finish").AddComponent<FavoGroupFinishManager>();
        for (int shown = 0; shown < 2; shown++)
        {
            finish.Intial();
            finish.OnCollect();
            finish.OnCollect();
        }
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.SuitReward, user.Chip);
    }

    [Fact]
    public void DuplicateSellsForItsStarRewardAndOneCopyStays()
    {
        UserModel user = Fresh();
        FavoModel.Instance.FavoCollectAdd(2, 12);
        FavoModel.Instance.FavoCollectAdd(2, 12);
        FavoItemsControllers items = new GameObject("FavoItems").AddComponent<FavoItemsControllers>();
        FavoItemsControllers.Group = 2;
        items.Intial();
        items.FavoItemList[1].Select();
        items.CurFavoSell.OnSell();
        items.CurFavoSell.OnSell();
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.Star1Reward, user.Chip);
        Assert.Equal("1", items.FavoItemList[1].CountText.text);
        Assert.False(items.CurFavoSell.SellBtn.interactable);
    }

    [Fact]
    public void WholeBookPaysOnceWhenEveryGroupIsDone()
    {
        UserModel user = Fresh();
        FavoGroupControllers book = new GameObject("FavoGroup").AddComponent<FavoGroupControllers>();
        book.GetReward();
        foreach (Favo favo in ConfigSettingModel.Instance.Favos.Favo)
        {
            FavoModel.Instance.FavoCollectAdd(favo.Group, favo.Id);
        }
        book.CompleteRefresh();
        Assert.True(book.RewardBtn.gameObject.activeSelf);
        book.GetReward();
        book.CompleteRefresh();
        Assert.False(book.RewardBtn.gameObject.activeSelf);
        Assert.Equal(ConfigSettingModel.Instance.FavoReward.Suit20Reward, user.Chip);
    }
}
