/*
 * Tests for the in-game store, run either as PlayerRun command scripts or in this process through
 * InProcess, which builds the first scene on an empty save and steps frames by hand. Classes in
 * the InProcess collection share one scene and one user. Start returns at once when
 * MainController.Instance already exists, so each test inherits what earlier ones changed.
 * Complete measures one purchase. The buy call on its own must leave the chip balance unchanged.
 * StandInStore.ProcessPurchase then completes it, and Complete returns the chip difference.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The game run in this test process: its statics (singletons, PlayerPrefs, the store) are shared, so these tests run alone, one at a time.
[CollectionDefinition("InProcess", DisableParallelization = true)]
public class InProcess
{
    // The first scene as Player/Program.cs makes it, once, on an empty save (another class may have fixed the data folder already).
    public static void Start()
    {
        // The scene is built at most once per process; later callers get whatever scene and user
        // the earlier tests left.
        if (MainController.Instance != null) return;
        // A Guid-named folder under the temp path, so files from an earlier run are not found
        // there.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "vp" + Guid.NewGuid().ToString("N")));
        var save = new Storage("__data");
        // Clearing and saving writes the "__data" store back empty before any controller loads it.
        save.Clear();
        save.Save();
        new UserModel().Intial(); // a first-run user, whatever an earlier test left as UserModel.Instance
        var main = new GameObject("Main");
        // Reads Program's private static Singletons list by reflection and adds each named type
        // from the game assembly as a component of one GameObject, in list order.
        foreach (var n in (string[])typeof(Program).GetField("Singletons", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
            main.AddComponent(typeof(MainController).Assembly.GetType(n));
        // Sixty frames give the new components time to run their start-up before a test reads
        // their Instance properties.
        Frames(60);
    }

    public static void Frames(int n)
    {
        // Each call advances the player loop by one frame; an n of zero or less runs none.
        for (int i = 0; i < n; i++) PlayerLoop.RunFrame();
    }

    /// <summary>
    /// Gives null when no live object of type T exists.
    /// </summary>
    public static T Find<T>() where T : UnityEngine.Object => System.Linq.Enumerable.FirstOrDefault(UnityEngine.Object.FindObjectsOfType<T>());
}

[Collection("InProcess")]
public class StoreTests
{
    /// <summary>
    /// Prefix of chip product ids; the pack amount is appended, as in Chips + "10000".
    /// </summary>
    const string Chips = "com.velsanor.videopoker.chips.";

    [Fact]
    public void StoresListTheConfigAndBuyingIsDeclinedUnpaid()
    {
        // Opens the store from the home chip counter and buys row #3, then buys the gift offer,
        // then opens the trainer store from a Deuces Wild table and buys its row #4.
        var p = new PlayerRun();
        string o = p.Run("call Home/curChipStepBe Buy", "show Store/CurStoreItemManageBe/ContentRectTransform/ItemGo(Clone)#3",
            "call Store/CurStoreItemManageBe/ContentRectTransform/ItemGo(Clone)#3 Buy", "back", "call Home OnGiftBtnClick", "show StoreFirst", "call StoreFirst Buy",
            "call Home/CurLevelItemManageBe/ContentRectTransform/ItemGo(Clone)#5 StartPlay", "call GamePlayDeucesWild/CurPlayTopBe/CurEVCountStepBe Buy",
            "show StoreEV/CurStoreEVItemManageBe/ContentRectTransform/ItemGo(Clone)#4", "call StoreEV/CurStoreEVItemManageBe/ContentRectTransform/ItemGo(Clone)#4 Buy");
        Assert.Contains("ItemGo(Clone)#3/AmountTex: 150,000", o);
        Assert.Contains("ItemGo(Clone)#3/PriceTex: $9.99", o);
        Assert.Contains("StoreFirst/AmountTex: 100000", o);
        Assert.Contains("ItemGo(Clone)#4/AmountTex: PERMANENT", o);
        // Splitting on "declined" gives one more piece than there are matches, so this checks that
        // all three buys were declined.
        Assert.Equal(3, o.Split("declined").Length - 1);
        // A second run of the same player still shows 20,000 chips, so none of the declined buys
        // credited anything.
        Assert.Contains("Home/curChipStepBe/CurNumberStep: 20,000", p.Run("show Home/curChipStepBe"));
    }

    // The store declines; the test's own completion credits the pack, the offer's bonus on the offer's purchase only, once.
    [Fact]
    public void CompletedPurchasesCreditPacksAndTheOfferBonusOnce()
    {
        InProcess.Start();
        var home = HomeControllers.Instance;
        // Opens the gift offer through the gift button and waits 30 frames for it to appear.
        Action gift = () => { home.OnGiftBtnClick(home.GiftBtn.gameObject); InProcess.Frames(30); };
        home.curChipStepBe.Buy();
        InProcess.Frames(30);
        var rows = InProcess.Find<StoreControllers>().CurStoreItemManageBe.StoreItemBeList;
        Assert.Equal(10000, Complete(() => rows[0].Buy(), Chips + "10000"));
        Assert.Equal("10000", TipGetChipsControllers.Instance.AmountTex.text);
        Assert.Equal(100000, Complete(() => { gift(); InProcess.Find<StoreFirstControllers>().Buy(); }, Chips + "special.100000"));
        // With the event offer open, the 150,000 pack is bought from the store row instead, and it
        // credits the plain 150,000 with no bonus.
        Assert.Equal(150000, Complete(() => { gift(); InProcess.Find<StoreEventControllers>().Buy(); InProcess.Frames(30); rows[3].Buy(); }, Chips + "150000"));
        // The same product bought through the event offer credits 225,000: 150,000 plus a 75,000
        // bonus.
        Assert.Equal(225000, Complete(() => { gift(); InProcess.Find<StoreEventControllers>().Buy(); }, Chips + "150000"));
        // A second store-row purchase credits only 150,000, so the bonus was paid once.
        Assert.Equal(150000, Complete(() => rows[3].Buy(), Chips + "150000"));
        Assert.False(home.GiftBtn.gameObject.activeSelf);

        // The trainer pack adds hands, not chips, so Complete's chip result is ignored and EVCount
        // is compared instead.
        long hands = UserModel.Instance.EVCount;
        MainController.Instance.NavigateTo("StoreEV", true);
        InProcess.Frames(30);
        Complete(() => InProcess.Find<StoreEVControllers>().CurStoreEVItemManageBe.StoreEVItemBeList[0].Buy(), "com.velsanor.videopoker.trainer.300");
        Assert.Equal(hands + 300, UserModel.Instance.EVCount);
        Assert.Equal("300", TipGetEVCountControllers.Instance.AmountTex.text);
    }

    static long Complete(Action buy, string id)
    {
        long before = UserModel.Instance.Chip;
        buy();
        InProcess.Frames(30);
        // The store declines the buy, so the balance must not change until the purchase is
        // completed below.
        Assert.Equal(before, UserModel.Instance.Chip);
        // Completes the purchase with the product id and a receipt built as "GPA." plus that id.
        StandInStore.ProcessPurchase(id, "GPA." + id);
        InProcess.Frames(30);
        return UserModel.Instance.Chip - before;
    }
}
