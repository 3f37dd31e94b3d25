/*
 * Acts as the app-wide controller. On start it sets up storage, the in-app products and the ad
 * callback, then routes screen changes through NavigateTo, which keeps a stack of visible scene
 * controllers. A scene not yet loaded is loaded additively and is registered only when OnNavigated
 * is later called with its controller; later visits reuse that cached controller. Purchase
 * callbacks credit chips or trainer counts from store configuration, report them to tracking and
 * open a reward popup, and the rewarded-ad callback does the same for ad bonuses. Pausing saves
 * all models, resuming refocuses the top scene, and Escape is forwarded to the current scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityUtilities;
using UnityUtilities.Models;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Other code reaches this object through the static Instance, so it assumes one copy exists for
/// the whole run.
/// </summary>
public class MainController : MonoBehaviour
{

    /// <summary>
    /// Cache of scene controllers keyed by the scene name passed to NavigateTo, filled only in
    /// OnNavigated; once a name is here, NavigateTo never loads that scene again.
    /// </summary>
    readonly Dictionary<string, BaseSceneController> _loadedScene;
    /// <summary>
    /// Stack of scenes now shown, with the top at the end; popups are pushed onto it, and a
    /// non-popup navigation empties it first.
    /// </summary>
    List<BaseSceneController> CurScenes;
    /// <summary>
    /// Set only in OnNavigated, so it is not updated when NavigateTo reuses a cached scene or when
    /// Close pops one.
    /// </summary>
    public BaseSceneController CurrentScene;
    /// <summary>
    /// Key used by Update to find the scene that receives the back key; it starts empty, so nothing
    /// responds before the first scene registers.
    /// </summary>
    string CurrentSceneName;

    /// <summary>
    /// Carries the popup flag from NavigateTo across the asynchronous scene load until OnNavigated
    /// reads it.
    /// </summary>
    bool _isPopup;

    public static MainController Instance { get; private set; }

    public Camera MainCamera;

    public Storage Storage;

    public GameObject SplashGo;

    /// <summary>
    /// Runs when the component is created, before Awake; a second construction throws, so Instance
    /// always refers to the first one built.
    /// </summary>
    public MainController()
    {
        if (Instance != null)
        {
            throw new TypeInitializationException(
            GetType().FullName, new Exception("MainController should have only one instance."));
        }
        Instance = this;
        _loadedScene = new Dictionary<string, BaseSceneController>();
        CurScenes = new List<BaseSceneController>();
        CurrentSceneName = string.Empty;
    }



    void Awake()
    {
        // Keeps the game loop running while the window is unfocused.
        Application.runInBackground =         true;
        // Created in Awake so it exists before Start runs Intial and before any other Start method
        // could use it.
        Storage = new Storage("__data");
    }

    void Start()
    {
        // Initialization must come before the first navigation, because the home screen may read
        // products, language and user data prepared there.
        Intial();
        NavigateTo("Home");
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void Intial()
    {
        // Increments the launch counter on each call, so calling Intial more than once counts
        // extra launches.
        Res.Intial();
        UserModel.Instance.LaunchCount++;
        IAPIntial();
        string InstallReferrer = PackageManager.GetInstallReferrer();
        // The referrer is stored without its "utm_source=" prefix, so "utm_source=abc" becomes
        // "abc"; the write happens only when the stored value differs.
        if (UserModel.Instance.InstallReferrer != InstallReferrer.Replace("utm_source=", string.Empty))
        {
            UserModel.Instance.InstallReferrer = InstallReferrer.Replace("utm_source=", string.Empty);
        }
        
       // Every finished ad is reported to VungleAdFinished, which pays out according to
       // IsExtraBonus.
       VungleMainManager.Instance.AdFinishedAction = VungleAdFinished;
       // Applies the saved language setting at startup.
       CurrentLanguage.Language = UserModel.Instance.Language;
    }

   
    /// <summary>
    /// Static flag read by VungleAdFinished to choose the full-ad bonus over the counted video
    /// bonus; it is cleared only after a completed ad.
    /// </summary>
    public static bool IsExtraBonus = false;
    /// <summary>
    /// Unity calls this with true when the app goes to the background and false when it returns.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            //*******************resume
            if (CurScenes != null && CurScenes.Count > 0)
            {
                // On resume only the top scene of the stack is refocused; scenes below it are not
                // notified.
                CurScenes[CurScenes.Count - 1].OnFocus();
            }

        }
        else
        {
            //******************pause
            if (TrackingChipBe.Instance != null)
            {
                // Tracking runs before DataSave, so any model change it makes is included in the
                // save.
                TrackingChipBe.Instance.TrackingCurrency();
            }
            DataSave();
        }
    }

    /// <summary>
    /// With IsReset false and the double-speed setting on, the game clock and tweens run at 1.8x;
    /// any other case, including IsReset true, restores 1x.
    /// </summary>
    public void SetGameSpeed(bool IsReset=false)
    {
        //默认情况下 翻倍加速
        if (!IsReset && UserModel.Instance.IsDoubleSpeed)
        {
            Time.timeScale = 1.8f;
            // DOTween keeps its own time scale, so it is set together with Time.timeScale to keep
            // animations and game time in step.
            DOTween.timeScale = 1.8f;
        }
        else
        {
            Time.timeScale = 1f;
            DOTween.timeScale = 1f;
        }
    }

    /// <summary>
    /// Saves each persistent model in turn; it is called on every pause, so progress survives if
    /// the app is closed while in the background.
    /// </summary>
    public void DataSave()
    {
        UserModel.Instance.Save();
        ConfigSettingModel.Save();
        OfferConfigModel.Save();
        AchievementModel.Instance.Save();
        FavoModel.Instance.Save();
        AeTrackerModel.Instance.Save();
    }

    //初始化内购产品
    public MarketProduct[] IAPProducts;
    public List<string> IAPProductsIds_Chip = new List<string>();
    public List<string> IAPProductsIds_EV = new List<string>();
    /// <summary>
    /// Builds a fixed table of twelve consumable products: indices 0 to 6 sell chips and 7 to 11
    /// sell trainer counts. Their ids go into two lists, which the purchase handler uses to choose
    /// how to credit the buyer.
    /// </summary>
    public void IAPIntial()
    {
        Debugger.Debug("IAPIntial");
        // The array size must match the highest index assigned below plus one.
        IAPProducts = new MarketProduct[12];
        // Both id lists are cleared before being filled, so a repeated call does not add duplicate
        // ids.
        IAPProductsIds_Chip.Clear();
        IAPProducts[0] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.10000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.10000",
            AmazonProductId = "com.velsanor.videopoker.chips.10000",
            IosStoreProductId = "com.velsanor.videopoker.chips.10000",
            WindowsStoreProductId = "videopoker_10000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[0].Id);
        IAPProducts[1] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.30000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.30000",
            AmazonProductId = "com.velsanor.videopoker.chips.30000",
            IosStoreProductId = "com.velsanor.videopoker.chips.30000",
            WindowsStoreProductId = "videopoker_30000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[1].Id);
        IAPProducts[2] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.65000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.65000",
            AmazonProductId = "com.velsanor.videopoker.chips.65000",
            IosStoreProductId = "com.velsanor.videopoker.chips.65000",
            WindowsStoreProductId = "videopoker_65000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[2].Id);
        IAPProducts[3] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.150000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.150000",
            AmazonProductId = "com.velsanor.videopoker.chips.150000",
            IosStoreProductId = "com.velsanor.videopoker.chips.150000",
            WindowsStoreProductId = "videopoker_150000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[3].Id);
        IAPProducts[4] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.450000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.450000",
            AmazonProductId = "com.velsanor.videopoker.chips.450000",
            IosStoreProductId = "com.velsanor.videopoker.chips.450000",
            WindowsStoreProductId = "videopoker_450000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[4].Id);
        IAPProducts[5] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.1000000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.1000000",
            AmazonProductId = "com.velsanor.videopoker.chips.1000000",
            IosStoreProductId = "com.velsanor.videopoker.chips.1000000",
            WindowsStoreProductId = "videopoker_1000000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[5].Id);
        IAPProducts[6] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.chips.special.100000",
            GooglePlayProductId = "com.velsanor.videopoker.chips.special.100000",
            AmazonProductId = "com.velsanor.videopoker.chips.special.100000",
            IosStoreProductId = "com.velsanor.videopoker.chips.special.100000",
            WindowsStoreProductId = "videopoker_special_100000_chip",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_Chip.Add(IAPProducts[6].Id);
        // The product at index 6 is also in the chip id list; the purchase handler tests for it
        // first and credits it with a fixed amount instead of the store configuration.
        MarketProductSpecial = IAPProducts[6];


        // Ids from index 7 to 11 mark purchases that add to EVCount rather than chips.
        IAPProductsIds_EV.Clear();
        IAPProducts[7] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.trainer.300",
            GooglePlayProductId = "com.velsanor.videopoker.trainer.300",
            AmazonProductId = "com.velsanor.videopoker.trainer.300",
            IosStoreProductId = "com.velsanor.videopoker.trainer.300",
            WindowsStoreProductId = "videopoker_300_trainer",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_EV.Add(IAPProducts[7].Id);
        IAPProducts[8] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.trainer.2500",
            GooglePlayProductId = "com.velsanor.videopoker.trainer.2500",
            AmazonProductId = "com.velsanor.videopoker.trainer.2500",
            IosStoreProductId = "com.velsanor.videopoker.trainer.2500",
            WindowsStoreProductId = "videopoker_2500_trainer",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_EV.Add(IAPProducts[8].Id);
        IAPProducts[9] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.trainer.7500",
            GooglePlayProductId = "com.velsanor.videopoker.trainer.7500",
            AmazonProductId = "com.velsanor.videopoker.trainer.7500",
            IosStoreProductId = "com.velsanor.videopoker.trainer.7500",
            WindowsStoreProductId = "videopoker_7500_trainer",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_EV.Add(IAPProducts[9].Id);
        IAPProducts[10] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.trainer.30000",
            GooglePlayProductId = "com.velsanor.videopoker.trainer.30000",
            AmazonProductId = "com.velsanor.videopoker.trainer.30000",
            IosStoreProductId = "com.velsanor.videopoker.trainer.30000",
            WindowsStoreProductId = "videopoker_30000_trainer",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_EV.Add(IAPProducts[10].Id);
        IAPProducts[11] = new MarketProduct
        {
            Id = "com.velsanor.videopoker.trainer.100000",
            GooglePlayProductId = "com.velsanor.videopoker.trainer.100000",
            AmazonProductId = "com.velsanor.videopoker.trainer.100000",
            IosStoreProductId = "com.velsanor.videopoker.trainer.100000",
            WindowsStoreProductId = "videopoker_100000_trainer",
            Type = ProductType.Consumable,
        };
        IAPProductsIds_EV.Add(IAPProducts[11].Id);

        IAPSettings _settings = new IAPSettings()
        {
            SandboxEnabled = false,
            GooglePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY",
            Products = IAPProducts
        };



        // Handlers are subscribed after Initialize, whose call sets up the Instance they are
        // attached to.
        IAPManager.Initialize(_settings);
        IAPManager.Instance.OnPurchaseFailed += Instance_OnPurchaseFailed;
        IAPManager.Instance.OnProcessPurchase += Instance_OnProcessPurchase;
        IAPManager.Instance.OnPurchasingDisabled += Instance_OnPurchasingDisabled;
    }

    public MarketProduct MarketProductSpecial;

    //根据 id 读取 IAP商品
    public MarketProduct MarketProductGet(string id)
    {
        // Linear search that returns the first product whose Id matches exactly; it returns null
        // when the table is empty, not built yet, or has no match.
        MarketProduct tmpProduct = null;
        if (IAPProducts == null || IAPProducts.Length <= 0)
        {
            return tmpProduct;
        }
        for (int i = 0; i < IAPProducts.Length; i++)
        {
            if (IAPProducts[i].Id == id)
            {
                tmpProduct = IAPProducts[i];
                break;
            }
        }
        return tmpProduct;
    }

    private void Instance_OnPurchasingDisabled()
    {
        Debugger.Debug("Instance_OnPurchasingDisabled");
    }


    /// <summary>
    /// 内购成功回调
    /// </summary>
    private void Instance_OnProcessPurchase(PurchaseEventArgs e)
    {
        Debugger.Debug("Instance_OnProcessPurchase");
        // Only IsReplayIAP is used afterwards; it decides whether the purchase is reported to
        // AppsFlyerManager.
        bool IsGPOrGA = true;
        bool IsReplayIAP = true;

        IsGPOrGA = false;
        IsReplayIAP = false;

        // Any transaction id not starting with "GPA" is treated as a replay, and that blocks the
        // AppsFlyerManager report in every branch below.
        if (!e.purchasedProduct.transactionID.StartsWith("GPA"))
        {
            IsReplayIAP = true;
        }

        // The purchased id chooses the branch: chip products credit chips, trainer products credit
        // EVCount, and an id in neither list is ignored.
        if (IAPProductsIds_Chip.Contains(e.purchasedProduct.definition.id))
        {
            // The special product always gives 100000 chips, whatever the store configuration
            // says.
            if (e.purchasedProduct.definition.id == MarketProductSpecial.Id)
            {
                UserModel.Instance.Chip += 100000;
                Debugger.Debug("首冲商品" + 100000);
                //buy the first one，give chips
                //判断是否已经买过
                StoreItemSpecial tmpSpecialItem = UserModel.Instance.StoreItemFirstGet(UserModel.Instance.ItemFirstKey);
                // Counts purchases per ItemFirstKey: an existing record is incremented, otherwise
                // a new one starts at 1 and is added to StoreItemFirst.
                if (tmpSpecialItem != null)
                {
                    tmpSpecialItem.Count++;
                }
                else
                {
                    tmpSpecialItem = new StoreItemSpecial();
                    tmpSpecialItem.Key = UserModel.Instance.ItemFirstKey;
                    tmpSpecialItem.Count = 1;
                    UserModel.Instance.StoreItemFirst.Add(tmpSpecialItem);
                }
                // Each side effect after crediting is wrapped in its own try block, so a failure
                // in the home screen or in tracking does not stop the reward popup from showing.
                try
                {
                    if (HomeControllers.Instance != null)
                    {
                        HomeControllers.Instance.StoreItemSpecialDetect(false, false);
                    }
                }
                catch (Exception exceptionHmeStoreDetect)
                {
                    exceptionHmeStoreDetect.Message.ToString();
                }
                // The key is cleared after use, so a later purchase is not counted under the same
                // offer.
                UserModel.Instance.ItemFirstKey = string.Empty;


                try
                {
                    AeTracker.PayCurrency(AeTracker.OfficialStore, e.purchasedProduct.transactionID, e.purchasedProduct.definition.storeSpecificId, "Chips", MarketProductSpecial.Id, 100000, UserModel.Instance.Chip);
                }
                catch (Exception exce)
                {
                    exce.Message.ToString();
                }

                try
                {
                    // The price string sent here is fixed at "4.99" rather than read from the
                    // product or store data.
                    if (!IsReplayIAP && AppsFlyerManager.Instance != null && !string.IsNullOrEmpty(e.purchasedProduct.transactionID.Trim()))
                    {
                        AppsFlyerManager.Instance.SetUserID(UserModel.Instance.DataID);
                        AppsFlyerManager.Instance.TrackIAP("4.99", "1");
                    }
                }
                catch (Exception IAPTrackException)
                {
                    IAPTrackException.Message.ToString();
                }




                // The popup reads these static fields when it opens, so they must be set before
                // NavigateTo.
                TipGetChipsControllers.Tittle=Language.LanguageService.Instance.GetFromFile("Common", "CONGRATULATIONS", "CONGRATULATIONS");
                TipGetChipsControllers.Content = Language.LanguageService.Instance.GetFromFile("Common", "Yougot", "You got");
                TipGetChipsControllers.CurChipsGet = 100000;
                TipGetChipsControllers.IntialPosition = Vector3.zero;
                // Opened as a popup, so the scene under it stays on the stack and gets focus back
                // when the popup closes.
                NavigateTo("TipGetChips", true);


            }
            else
            {
                Debugger.Debug("ConfigSettingModel: " + e.purchasedProduct.definition.id);
                // Normal chip amounts come from the store configuration; if the entry is missing
                // or its Amount is zero or less, no chips are given and no popup opens.
                StoreItem storeItem = ConfigSettingModel.StoreItemById(e.purchasedProduct.definition.id);
                if (storeItem != null && storeItem.Amount > 0)
                {
                    Debugger.Debug("storeItem: " + storeItem.Amount);

                    int extraBouns = 0;
                    extraBouns = storeItem.Amount;
                    // A pending special offer, marked by a non-empty ItemSpecialKey, adds a
                    // percentage bonus and counts that offer's use.
                    if (!string.IsNullOrEmpty(UserModel.Instance.ItemSpecialKey))
                    {
                        // For example, Amount 5000 at ItemSpecialBonusPercent 20 adds 5000 * 0.2 =
                        // 1000, for 6000 in total; Convert.ToInt32 rounds the product to the
                        // nearest whole number.
                        extraBouns += Convert.ToInt32(storeItem.Amount * (UserModel.Instance.ItemSpecialBonusPercent / 100f));
                        StoreItemSpecial tmpSpecialItem = UserModel.Instance.StoreItemSpecialGet(UserModel.Instance.ItemSpecialKey);
                        if (tmpSpecialItem != null)
                        {
                            tmpSpecialItem.Count++;
                        }
                        else
                        {
                            tmpSpecialItem = new StoreItemSpecial();
                            tmpSpecialItem.Key = UserModel.Instance.ItemSpecialKey;
                            tmpSpecialItem.Count = 1;
                            UserModel.Instance.StoreItemSpecial.Add(tmpSpecialItem);
                        }
                    }
                    // The base amount plus any bonus is added once, and the same total goes to
                    // tracking and to the popup.
                    UserModel.Instance.Chip += extraBouns;
                    Debugger.Debug("普通商品 和 促销商品" + extraBouns);
                    try
                    {
                        // The home screen refresh runs only while
                        // StoreEventControllers.CurLimitItem is set.
                        if (StoreEventControllers.CurLimitItem!=null && HomeControllers.Instance != null)
                        {
                            HomeControllers.Instance.StoreItemSpecialDetect(false, false);
                        }
                    }
                    catch (Exception exceptionHmeStoreDetect)
                    {
                        exceptionHmeStoreDetect.Message.ToString();
                    }
                    // Both offer fields are reset, so the bonus applies to one purchase only.
                    UserModel.Instance.ItemSpecialKey = string.Empty;
                    UserModel.Instance.ItemSpecialBonusPercent = 0;

                    try
                    {
                        AeTracker.PayCurrency(AeTracker.OfficialStore, e.purchasedProduct.transactionID, e.purchasedProduct.definition.storeSpecificId, "Chips", storeItem.Id, extraBouns, UserModel.Instance.Chip);

                        Debugger.Debug("Instance_OnProcessPurchase AE Tracking" + AeTracker.OfficialStore + "-" + e.purchasedProduct.transactionID + "-" + e.purchasedProduct.definition.storeSpecificId + "-" + storeItem.Id);
                    }
                    catch (Exception exce)
                    {
                        Debugger.Debug("Instance_OnProcessPurchase AE Tracking" + exce.Message + exce.ToString());
                    }


                    try
                    {
                        if (!IsReplayIAP && AppsFlyerManager.Instance != null && !string.IsNullOrEmpty(e.purchasedProduct.transactionID.Trim()))
                        {
                            AppsFlyerManager.Instance.SetUserID(UserModel.Instance.DataID);
                            AppsFlyerManager.Instance.TrackIAP(storeItem.Price.ToString(), "1");
                        }
                    }
                    catch (Exception IAPTrackException)
                    {
                        IAPTrackException.Message.ToString();
                    }

                    TipGetChipsControllers.Tittle = Language.LanguageService.Instance.GetFromFile("Common", "CONGRATULATIONS", "CONGRATULATIONS");
                    TipGetChipsControllers.Content = Language.LanguageService.Instance.GetFromFile("Common", "Yougot", "You got");
                    TipGetChipsControllers.CurChipsGet = extraBouns;
                    TipGetChipsControllers.IntialPosition = Vector3.zero;
                    NavigateTo("TipGetChips", true);
                }
            }

            //GAMEPLAY
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayBottomBe != null && GamePlayBaseControllers.InstanceBase.IsNotGaming())
            {
                // Runs after any chip purchase, even one that gave nothing: if no hand is being
                // played, betting is enabled again and the bet is set through Bet(1).
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
            }

        }
        else if (IAPProductsIds_EV.Contains(e.purchasedProduct.definition.id))
        {

            Debugger.Debug("ConfigSettingModel: " + e.purchasedProduct.definition.id);
            // Trainer amounts come from a separate configuration lookup; a missing entry or an
            // Amount of zero or less gives nothing.
            StoreItem storeItem = ConfigSettingModel.StoreEVItemById(e.purchasedProduct.definition.id);
            if (storeItem != null && storeItem.Amount > 0)
            {
                Debugger.Debug("storeItem: " + storeItem.Amount);

                int extraBouns = 0;
                extraBouns = storeItem.Amount;
                // Trainer purchases have no offer bonus: the configured Amount is added as it
                // stands.
                UserModel.Instance.EVCount += extraBouns;
                Debugger.Debug("普通商品" + extraBouns);

                try
                {
                    AeTracker.PayCurrency(AeTracker.OfficialStore, e.purchasedProduct.transactionID, e.purchasedProduct.definition.storeSpecificId, "Trainer", storeItem.Id, extraBouns, UserModel.Instance.EVCount);

                }
                catch (Exception exce)
                {
                    exce.Message.ToString();
                }


                try
                {
                    if (!IsReplayIAP && AppsFlyerManager.Instance != null && !string.IsNullOrEmpty(e.purchasedProduct.transactionID.Trim()))
                    {
                        AppsFlyerManager.Instance.SetUserID(UserModel.Instance.DataID);
                        AppsFlyerManager.Instance.TrackIAP(storeItem.Price.ToString(), "1");
                    }
                }
                catch (Exception IAPTrackException)
                {
                    IAPTrackException.Message.ToString();
                }


                TipGetEVCountControllers.Tittle = Language.LanguageService.Instance.GetFromFile("Common", "CONGRATULATIONS", "CONGRATULATIONS");
                TipGetEVCountControllers.Content = Language.LanguageService.Instance.GetFromFile("Common", "Yougot", "You got");
                TipGetEVCountControllers.CurEVCountGet = extraBouns;
                TipGetEVCountControllers.IntialPosition = Vector3.zero;
                NavigateTo("TipGetEVCount", true);

                // The trainer store screen, if it exists, refreshes its display after the count
                // changes.
                if (StoreEVControllers.Instance!=null)
                {
                    StoreEVControllers.Instance.TipRefresh();
                }
            }

        }



    }


    /// <summary>
    /// Failures are only logged; no state changes and no message is shown.
    /// </summary>
    private void Instance_OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debugger.Debug("Instance_OnPurchaseFailed");
    }

    public void VungleAdPlay()
    {
        // Does nothing unless an ad is ready and the user still has video bonuses left; the count
        // itself is reduced in VungleAdFinished.
        if (!VungleMainManager.Instance.IsAdPlayable || UserModel.Instance.VideoBonusCount<=0)
        {
            return;
        }
        VungleMainManager.Instance.playAd();
    }

    public void VungleAdPlayWithoutCount()
    {
        // Same as VungleAdPlay but ignores VideoBonusCount; what is paid still depends on
        // IsExtraBonus when the ad finishes.
        if (!VungleMainManager.Instance.IsAdPlayable)
        {
            return;
        }
        VungleMainManager.Instance.playAd();
    }

    public void VungleAdFinished(bool isComplete)
    {
        // A skipped or failed ad gives nothing and leaves IsExtraBonus as it is, so the next
        // completed ad is still paid as an extra bonus.
        if (isComplete)
        {
            //给钱
            if (IsExtraBonus)
            {
                // The full-ad bonus does not use up a video bonus.
                UserModel.Instance.Chip += ConfigSettingModel.Instance.Common.FullAdBonus;
            }
            else
            {
                // A normal video reward uses up one of the limited video bonuses and pays
                // VideoAdBonus.
                UserModel.Instance.VideoBonusCount--;
                UserModel.Instance.Chip += ConfigSettingModel.Instance.Common.VideoAdBonus;
            }
            
            if (IsExtraBonus)
            {
                AeTracker.GetCurrency("Chips", ConfigSettingModel.Instance.Common.FullAdBonus, UserModel.Instance.Chip, "FullAdBonusExChips");
            }
            else
            {
                AeTracker.GetCurrency("Chips", ConfigSettingModel.Instance.Common.VideoAdBonus, UserModel.Instance.Chip, "VungleAdChips");
            }


            TipGetChipsControllers.Tittle = Language.LanguageService.Instance.GetFromFile("Common", "FreeReward", "Free Reward");
            TipGetChipsControllers.Content = Language.LanguageService.Instance.GetFromFile("Common", "Yougotthisreward", "Congratulations! You got this reward:");
            if (IsExtraBonus)
            {
                TipGetChipsControllers.CurChipsGet = ConfigSettingModel.Instance.Common.FullAdBonus;
            }
            else
            {
                TipGetChipsControllers.CurChipsGet = ConfigSettingModel.Instance.Common.VideoAdBonus;
            }
            
            TipGetChipsControllers.IntialPosition = Vector3.zero;
            // Reads HomeControllers.Instance directly, so the home screen is expected to be loaded
            // when an ad completes.
            TipGetChipsControllers.CurParticlesChipAdCollect = HomeControllers.Instance.CurParticlesChipAdCollect;
            Instance.NavigateTo("TipGetChips", true);

            //GAMEPLAY
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayBottomBe != null && GamePlayBaseControllers.InstanceBase.IsNotGaming())
            {
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
            }


            // Reset here so the next ad is paid as a normal video reward unless the flag is set
            // again.
            IsExtraBonus = false;
        }

    }

    /// <summary>
    /// Shows a scene by name. A non-popup replaces the stack, while a popup is pushed on top of it.
    /// </summary>
    public void NavigateTo(string sceneName, bool popup = false)
    {
        if (!_loadedScene.ContainsKey(sceneName))
        {
            // The load is asynchronous, so the popup flag is kept in a field until OnNavigated
            // applies it.
            _isPopup = popup;
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }
        else
        {
            // A non-popup hides every scene on the stack except those marked Forever; those stay
            // visible but are no longer tracked on the stack.
            if (!popup)
            {
                for (int i = 0; i < CurScenes.Count; i++)
                {
                    BaseSceneController tmpbase = CurScenes[i];
                    if (!tmpbase.Forever)
                    {
                        tmpbase.gameObject.SetActive(false);
                    }

                }
                CurScenes.Clear();
            }
            // Removing and adding again moves an already shown scene to the top instead of listing
            // it twice.
            if (CurScenes.Contains(_loadedScene[sceneName]))
            {
                CurScenes.Remove(_loadedScene[sceneName]);
            }
            CurScenes.Add(_loadedScene[sceneName]);
            CurrentSceneName = sceneName;
            // Moving it to the last sibling places it after the other children of its parent in
            // the hierarchy.
            _loadedScene[sceneName].transform.SetAsLastSibling();
            _loadedScene[sceneName].IsPopup = popup;
            _loadedScene[sceneName].gameObject.SetActive(true);
            // OnView runs before OnFocus on every showing, whether the scene was just loaded or
            // reused from the cache.
            _loadedScene[sceneName].OnView();
            _loadedScene[sceneName].OnFocus();
        }
    }


    /// <summary>
    /// Called with the controller of a newly loaded scene. It applies the popup flag saved by
    /// NavigateTo, caches the controller under its name and puts it on top of the stack.
    /// </summary>
    public void OnNavigated(string sceneName, BaseSceneController loadedScene)
    {
        // Uses the flag saved by the most recent NavigateTo that started a load, so two
        // overlapping loads would both use the later flag.
        if (!_isPopup)
        {
            for (int i = 0; i < CurScenes.Count; i++)
            {
                BaseSceneController tmpbase = CurScenes[i];
                if (!tmpbase.Forever)
                {
                    tmpbase.gameObject.SetActive(false);
                }
            }
            CurScenes.Clear();
        }

        // Using the indexer instead of Add means a second registration under the same name
        // replaces the cached controller rather than throwing.
        _loadedScene[sceneName] = loadedScene;

        if (CurScenes.Contains(loadedScene))
        {
            CurScenes.Remove(loadedScene);
        }
        CurScenes.Add(loadedScene);
        CurrentScene = loadedScene;
        CurrentSceneName = sceneName;

        loadedScene.IsPopup = _isPopup;
        loadedScene.OnView();
        loadedScene.OnFocus();
    }

    /// <summary>
    /// Hides the given scene and takes it off the stack; whichever scene is then on top is
    /// refocused, and an empty stack is left as it is.
    /// </summary>
    public void Close(BaseSceneController loadedScene)
    {
        loadedScene.gameObject.SetActive(false);
        CurScenes.Remove(loadedScene);
        if (CurScenes.Count > 0)
        {
            // Here the key is the GameObject's name, not the name passed to NavigateTo, so the
            // back key in Update reaches this scene only when the two match.
            CurrentSceneName = CurScenes[CurScenes.Count - 1].name;
            CurScenes[CurScenes.Count - 1].OnFocus();
        }

    }

    void FixedUpdate()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Before the first scene has loaded there is none to take the key.
        if (Input.GetKeyDown(KeyCode.Escape) && _loadedScene.ContainsKey(CurrentSceneName))
        {
            // Only the scene stored under CurrentSceneName receives the key, even when other
            // popups are on the stack.
            _loadedScene[CurrentSceneName].OnBackKeyPressed();
        }
    }
}
