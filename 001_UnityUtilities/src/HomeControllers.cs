/*
 * Runs the home screen. OnView refreshes the level, experience and chip targets, hooks purchase
 * reissue, decides which offer the gift button and popup show, and refreshes the balloon and
 * achievement badges. Every Update frame then runs three checks in order: the free-chips button
 * pulse, the limited-offer countdown, and a one-shot low-chip bonus. The offer flags and cached
 * offer/record pairs are written by StoreItemSpecialDetect and read by the countdown, so the
 * countdown only reflects the last detection. Button handlers set a static IntialPosition on the
 * target controller before calling Popup or NavigateTo, so the popup opens from the button.
 */
using Language;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using DG.Tweening;

public class HomeControllers : BaseSceneController {

    public LevelBe curLevelBe;
    public ChipStepBe curChipStepBe;

    public RectTransform bgRectTransform;
    public RectTransform bgMaskRectTransform;


    public LevelItemManageBe CurLevelItemManageBe;

    public ParticlesChipCollect CurParticlesChipCollect;

    public ParticlesChipAdCollect CurParticlesChipAdCollect;
    public ParticlesChipAchievementCollect CurParticlesChipAchievementCollect;

    Vector3 SettingBtnRPosition = new Vector3(422.0f, 10.0f, 0);
    Vector3 SettingBtnLPosition = new Vector3(322.0f, 10.0f, 0);

    public Button SettingBtn;

    public GameObject FrontGo;
    public Button BtnBallon;
    public Image BallonBonusAmountIma;
    public Text BallonBonusAmountTex;

    public AchievementBe CurAchievementBe;
    public BonusBe CurBonusBe;

    /// <summary>
    /// Overwritten by every Awake, so the most recently awakened home controller wins; BrokenDetect
    /// reads its particle effect through this field.
    /// </summary>
    public static HomeControllers Instance = null;


    public Button GiftBtn;
    public ParticleCircleRadiate GiftParticleCircleRadiate;

    /// <summary>
    /// Both flags are recomputed from scratch by StoreItemSpecialDetect and only read by
    /// StoreItemSpecialTimeDetect, not by OnGiftBtnClick.
    /// </summary>
    bool IsStoreItemFirst = false;
    bool IsStoreItemSpecial = false;
    /// <summary>
    /// Static, so it keeps its value across later calls and new instances of this controller; the
    /// shown code only ever sets it to true, so the offer popup auto-opens at most once from here.
    /// </summary>
    public static bool IsStoreItemSpecialShow;
    public GameObject StoreItemSpecialTimeGo;
    public Text StoreItemSpecialText;
    TimeSpan StoreItemSpecialTimeLeft;

    /// <summary>
    /// Config entries paired with the player's purchase records for them, loaded lazily and kept
    /// until one of a pair is null again.
    /// </summary>
    FirstItem curFirstItem = null;
    StoreItemSpecial curStoreItemFirst = null;

    LimitItem curLimitItem = null;
    StoreItemSpecial curStoreItemSpecial = null;


    public RectTransform SettingRectTransform;

    public BreathScale CurFreeChipsBreathScale;
    protected override void Awake()
    {
        base.Awake();

        Instance = this;

        // Caps rendering at 60 frames per second, which also sets how often Update runs the
        // per-frame checks.
        Application.targetFrameRate = 60;
    }




    public Button AchievementBtn;
    public GameObject AchievementCountGo;
    public Text AchievementTex;
    int AchievementCount;
    protected override void Start()
    {
        base.Start();

        AeTracker.Login();
        // A launch count of exactly 1 means first launch, so the starting chip and trainer grants
        // are reported to tracking only once.
        if (UserModel.Instance.LaunchCount == 1)
        {

            AeTracker.GetCurrency("Chips", ConfigSettingModel.Instance.Common.IntialChip, UserModel.Instance.Chip, "Intial.Launch");
            AeTracker.GetCurrency("Trainer", ConfigSettingModel.Instance.Common.IntialEVCount, UserModel.Instance.EVCount, "Intial.Launch");
        }

        // Level detection runs before the completion refresh, so level-based achievements are
        // current when completion is evaluated.
        AchievementModel.Instance.LevelDetect();

        AchievementModel.Instance.AchievementCompleteRefresh();
    }


    
    /// <summary>
    /// Set in OnView when chips fall below the configured minimum and cleared by BrokenDetect on
    /// its first run after time sync.
    /// </summary>
    bool IsBrokenDetectNeed = false;
    
    public override void OnView()
    {
        base.OnView();

        MusicManager.ChangeMusic(MusicManager.MainBgClip);

        MainController.Instance.SetGameSpeed(true);

        curLevelBe.SetLevel();
        curLevelBe.SetExpNeed();
        curLevelBe.SetExpToTar();

        curChipStepBe.SetTar();


        UserModel.Instance.VideoChipBonusRefresh();

        if (CurLevelItemManageBe != null)
        {
            CurLevelItemManageBe.Intial();
        }

        // Removing before adding keeps repeated OnView calls from stacking duplicate handlers,
        // which would credit a reissued purchase more than once.
        AeTracker.OnPayReissue -= OnPayReissue;
        AeTracker.OnPayReissue += OnPayReissue;
        // The handler is subscribed first so that any reissue reported as a result of this refresh
        // reaches OnPayReissue.
        AeTracker.RefreshPayReissue();


        StoreItemSpecialDetect();

        AchievementCountRefresh();

        OnBallonBonusAmountRefresh();

        // For example, with MinChip 1000 and 400 chips the flag turns on; with 1000 chips it stays
        // off, since the test is strictly below.
        if (UserModel.Instance.Chip < ConfigSettingModel.Instance.Common.BonusBroken.MinChip)
        {
            IsBrokenDetectNeed = true;
        }


        NewbieGuideManagerBe.NewbieGuideStep1();


        // The splash is hidden only after the screen state above is in place.
        MainController.Instance.SplashGo.gameObject.SetActive(false);

      
    }

    public override void OnFocus()
    {
        base.OnFocus();
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();

        QuitControllers.IntialPosition = Vector3.zero;
        // The quit popup opens from the screen origin rather than from a button.
        Popup("QuitNativeAd");
    }

    /// <summary>
    /// Routes by which product list holds the id, checking chips before trainers; an unknown item
    /// or an amount of zero or less credits nothing. For example, a 500-chip item with 1200 chips
    /// held leaves 1700, and tracking gets both the 500 and the new total.
    /// </summary>
    public void OnPayReissue(string reissueId, string productId, int amount)
    {
        UnityUtilities.Debugger.Debug("OnPayReissue Start");

        if (MainController.Instance.IAPProductsIds_Chip.Contains(productId))
        {
            StoreItem curStoreItem = ConfigSettingModel.StoreItemById(productId);
            if (curStoreItem != null && curStoreItem.Amount > 0)
            {
                UserModel.Instance.Chip += curStoreItem.Amount;
                AeTracker.GetCurrency("Chips", curStoreItem.Amount, UserModel.Instance.Chip, "PayReissue");

                TipGetChipsControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "CONGRATULATIONS", "CONGRATULATIONS");
                TipGetChipsControllers.Content = LanguageService.Instance.GetFromFile("Common", "Yougot", "You got");
                TipGetChipsControllers.CurChipsGet = curStoreItem.Amount;
                TipGetChipsControllers.IntialPosition = Vector3.zero;
                Popup("TipGetChips");

                UnityUtilities.Debugger.Debug("OnPayReissue Chips " + curStoreItem.Amount.ToString());
            }   
        }
        else if (MainController.Instance.IAPProductsIds_EV.Contains(productId))
        {
            StoreItem curStoreItem = ConfigSettingModel.StoreEVItemById(productId);
            if (curStoreItem != null && curStoreItem.Amount > 0)
            {
                UserModel.Instance.EVCount += curStoreItem.Amount;
                AeTracker.GetCurrency("Trainer", curStoreItem.Amount, UserModel.Instance.EVCount, "PayReissue");




                TipGetEVCountControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "CONGRATULATIONS", "CONGRATULATIONS");
                TipGetEVCountControllers.Content = LanguageService.Instance.GetFromFile("Common", "Yougot", "You got");
                TipGetEVCountControllers.CurEVCountGet = curStoreItem.Amount;
                TipGetEVCountControllers.IntialPosition = Vector3.zero;
                Popup("TipGetEVCount");
                UnityUtilities.Debugger.Debug("OnPayReissue Trainer " + curStoreItem.Amount.ToString());
            }  
        }
    }

    /// <summary>
    /// Loads the first-purchase and limited offers if needed, sets their flags, shows or hides the
    /// gift button, and may auto-open the limited-offer popup. Passing IsSpecialTimeEnd hides the
    /// button only when the first offer does not apply; passing false for auto-show only suppresses
    /// the popup.
    /// </summary>
    public void StoreItemSpecialDetect(bool IsStoreItemSpecialAutoShow = true, bool IsSpecialTimeEnd = false)
    {
        IsStoreItemFirst = false;
        IsStoreItemSpecial = false;
        if (curStoreItemFirst == null || curStoreItemFirst == null)
        {
            curFirstItem = OfferConfigModel.FirstItemGet();
            curStoreItemFirst = UserModel.Instance.StoreItemFirstGet(curFirstItem.Key);
        }
        // The first offer qualifies when it has no purchase record or a count of zero or less, and
        // now lies between its begin and end times, both inclusive.
        if (curStoreItemFirst == null || curStoreItemFirst.Count <= 0)
        {
            if (Convert.ToDateTime(curFirstItem.BeginTime) <= TimeManager.Instance.Now()
               && Convert.ToDateTime(curFirstItem.EndTime) >= TimeManager.Instance.Now())
            {
                IsStoreItemFirst = true;
            }
        }

        if (curLimitItem == null || curStoreItemSpecial == null)
        {
            curLimitItem = OfferConfigModel.LimitItemGet();
            curStoreItemSpecial = UserModel.Instance.StoreItemSpecialGet(curLimitItem.Key);
        }
        // The limited offer qualifies while purchases stay below BuyCount: with BuyCount 3, a
        // count of 2 still qualifies and a count of 3 does not.
        if (curStoreItemSpecial == null || curStoreItemSpecial.Count < curLimitItem.BuyCount)
        {
            if (Convert.ToDateTime(curLimitItem.BeginTime) <= TimeManager.Instance.Now()
            && Convert.ToDateTime(curLimitItem.EndTime) >= TimeManager.Instance.Now())
            {
                IsStoreItemSpecial = true;
            }
        }


        // The first offer takes priority, so the end-of-time flag cannot hide the button while it
        // applies.
        if (IsStoreItemFirst)
        {
            GiftBtn.gameObject.SetActive(true);
        }
        else
        {
            if (IsStoreItemSpecial)
            {
                if (!IsSpecialTimeEnd)
                {
                    GiftBtn.gameObject.SetActive(true);
                }
                else
                {
                    GiftBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                GiftBtn.gameObject.SetActive(false);
            }
        }

        


        // Auto-shows only the limited offer, and only when allowed, not yet shown, and the first
        // offer is absent; the popup opens from the gift button.
        if (IsStoreItemSpecialAutoShow)
        {
            if (!IsStoreItemSpecialShow)
            {
                if (!IsStoreItemFirst)
                {
                    if (IsStoreItemSpecial)
                    {
                        
                        IsStoreItemSpecialShow = true;
                        StoreEventControllers.IntialPosition = GiftBtn.transform.position;
                        Popup("StoreEvent");
                    }
                    else
                    {
                       
                    }
                }
                else
                {
                   
                }
            }
            else
            {
               
            }
        }
         
    }

    /// <summary>
    /// Called every frame. The countdown shows only for the limited offer when the first offer is
    /// not active, and SetActive is called only when the state actually changes.
    /// </summary>
    public void StoreItemSpecialTimeDetect()
    {
        if (IsStoreItemSpecial)
        {
            if (!IsStoreItemFirst)
            {
                if (!StoreItemSpecialTimeGo.activeSelf)
                {
                    StoreItemSpecialTimeGo.SetActive(true);
                }
                StoreItemSpecialTimeLeft = Convert.ToDateTime(curLimitItem.EndTime) - TimeManager.Instance.Now();
                // Whole days count in the hours, and fields are not zero-padded: 1 day 2 h 3 min 4 s
                // shows as "26:3:4".
                StoreItemSpecialText.text = (int)StoreItemSpecialTimeLeft.TotalHours + ":" + StoreItemSpecialTimeLeft.Minutes + ":" + StoreItemSpecialTimeLeft.Seconds;
            }
            else
            {
                if (StoreItemSpecialTimeGo.activeSelf)
                {
                    StoreItemSpecialTimeGo.SetActive(false);
                }
            }
        }
        else
        {
            if (StoreItemSpecialTimeGo.activeSelf)
            {
                StoreItemSpecialTimeGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Re-checks both offers against the current time instead of reading the stored flags. The
    /// first offer is checked first and returns after opening its popup; if neither offer applies,
    /// the click does nothing.
    /// </summary>
    public void OnGiftBtnClick(GameObject btnGo)
    {
        if (curFirstItem == null || curStoreItemFirst == null)
        {
            curFirstItem = OfferConfigModel.FirstItemGet();
            curStoreItemFirst = UserModel.Instance.StoreItemFirstGet(curFirstItem.Key);
        }
        if (curStoreItemFirst == null || curStoreItemFirst.Count <= 0)
        {
            if (Convert.ToDateTime(curFirstItem.BeginTime) <= TimeManager.Instance.Now()
                && Convert.ToDateTime(curFirstItem.EndTime) >= TimeManager.Instance.Now())
            {
                StoreFirstControllers.IntialPosition = btnGo.transform.position;
                Popup("StoreFirst");
                return;
            }
        }
        if (curLimitItem == null || curStoreItemSpecial == null)
        {
            curLimitItem = OfferConfigModel.LimitItemGet();
            curStoreItemSpecial = UserModel.Instance.StoreItemSpecialGet(curLimitItem.Key);
        }
        if (curStoreItemSpecial == null || curStoreItemSpecial.Count < curLimitItem.BuyCount)
        {
            if (Convert.ToDateTime(curLimitItem.BeginTime) <= TimeManager.Instance.Now()
               && Convert.ToDateTime(curLimitItem.EndTime) >= TimeManager.Instance.Now())
            {
                StoreEventControllers.IntialPosition = btnGo.transform.position;
                Popup("StoreEvent");
                return;
            }
        }
    }

    /// <summary>
    /// Clears both native-ad flags before asking the ad manager to show the balloon ad, then
    /// navigates to the tip screen with true.
    /// </summary>
    public void OnBallonBtnClick(GameObject btnGo)
    {
        TipNativeAdControllers.IntialPosition = btnGo.transform.position;
        TipNativeAdControllers.IsNativeAdBonus = false;
        TipNativeAdControllers.IsNativeAdBallonShowEver = false;
        FacebookNativeAdManager.Instance.ShowNativeAdBallon();
        MainController.Instance.NavigateTo("TipNativeAd",true);
    }

    /// <summary>
    /// Chips are credited only when the particle effect exists. The amount is added, tracked, then
    /// zeroed so it cannot be claimed twice; the badge is refreshed either way.
    /// </summary>
    public void OnBallonBonusGet()
    {
        if (CurParticlesChipAdCollect != null)
        {
            UserModel.Instance.Chip += UserModel.Instance.ChipBonusBalloonAmount;

            if (TrackingChipBe.Instance != null)
            {
                TrackingChipBe.Instance.GetCurrency("Chips", UserModel.Instance.ChipBonusBalloonAmount, UserModel.Instance.Chip, "BonusBalloon");
            }

            UserModel.Instance.ChipBonusBalloonAmount = 0;

            

            // The effect starts at the balloon button's world position and is then reparented
            // under FrontGo with worldPositionStays false.
            CurParticlesChipAdCollect.IsWorldPosition = true;
            CurParticlesChipAdCollect.IntialWorldPosition = BtnBallon.transform.position;
            CurParticlesChipAdCollect.gameObject.SetActive(true);
            CurParticlesChipAdCollect.EffectStart();
            CurParticlesChipAdCollect.transform.SetParent(FrontGo.transform, false);

        }
        OnBallonBonusAmountRefresh();
    }
    

    /// <summary>
    /// Only a negative amount hides the badge, so zero still shows with the text "0".
    /// </summary>
    public void OnBallonBonusAmountRefresh()
    {
        if (UserModel.Instance.ChipBonusBalloonAmount < 0)
        {
            BallonBonusAmountIma.gameObject.SetActive(false);
        }
        else
        {
            BallonBonusAmountIma.gameObject.SetActive(true);
        }

        BallonBonusAmountTex.text = UserModel.Instance.ChipBonusBalloonAmount.ToString();
    }

    public void OnMoreGameBtnClick(GameObject btnGo)
    {
        TipMoreGameControllers.IntialPosition = btnGo.transform.position;
        Popup("TipMoreGame");
    }

    public void OnSettingBtnClick(GameObject btnGo)
    {
        SettingControllers.IntialPosition = btnGo.transform.position;
        Popup("Setting");
    }

    /// <summary>
    /// Counts down the shared EnableDelay by frame time. The pulse ends up on exactly when video
    /// bonuses remain and an ad is playable, and IsEnable is written only when it changes.
    /// </summary>
    public void FreeChipsDetect()
    {
        if(VungleEnableBe.EnableDelay > 0f)
        {
           VungleEnableBe.EnableDelay -= Time.deltaTime;
        }


        if (CurFreeChipsBreathScale.IsEnable)
        {
            if (UserModel.Instance.VideoBonusCount > 0)
            {
                if (VungleMainManager.Instance.IsAdPlayable)
                {

                }
                else
                {
                    CurFreeChipsBreathScale.IsEnable = false;
                }
            }
            else
            {
                CurFreeChipsBreathScale.IsEnable = false;
            }
        }
        else
        {
            if (UserModel.Instance.VideoBonusCount > 0)
            {
                if (VungleMainManager.Instance.IsAdPlayable)
                {
                    CurFreeChipsBreathScale.IsEnable = true;
                }
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// With no video bonuses left it shows the come-back-tomorrow tip; with bonuses but no playable
    /// ad it shows the not-ready tip; otherwise it plays an ad.
    /// </summary>
    public void OnFreeChipsBtnClick(GameObject btnGo)
    {
        if (UserModel.Instance.VideoBonusCount <= 0)
        {
            TipControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "FreeReward", "Free Reward");
            TipControllers.Content = LanguageService.Instance.GetFromFile("Common", "Thanksforwatching", "Thanks for watching.\nCome back again tomorrow to get more free chips!");
            TipControllers.IntialPosition = btnGo.transform.position;
            Popup("Tip");
        }
        else
        {
            if (VungleMainManager.Instance.IsAdPlayable)
            {
                if (VungleEnableBe.EnableDelay > 0f)
                {
                }
                else
                {
                    if (MainController.Instance != null)
                    {
                        // Setting a one-second delay before playing makes taps within that second
                        // do nothing; FreeChipsDetect counts it back down each frame.
                        VungleEnableBe.EnableDelay = 1f;
                        MainController.Instance.VungleAdPlay();
                    }
                }
            }
            else
            {
                TipControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "FreeReward", "Free Reward");
                TipControllers.Content = LanguageService.Instance.GetFromFile("Common", "Videoisnotready", "Watch a short video to get free chips.\nVideo is not ready, please come back later.");
                TipControllers.IntialPosition = btnGo.transform.position;
                Popup("Tip");
            }
        }
    }


    public void OnAchievementBtnClick(GameObject btnGo)
    {
        AchievementControllers.IntialPosition = btnGo.transform.position;
        Popup("Achievement");
    }

    /// <summary>
    /// Hides the badge when the reward count is zero or less, but writes the text in both cases.
    /// </summary>
    public void AchievementCountRefresh()
    {
      AchievementCount =  AchievementModel.Instance.AchievementRewardCount();
        if(AchievementCount <= 0)
        {
            AchievementCountGo.gameObject.SetActive(false);
            AchievementTex.text = AchievementCount.ToString();
        }
        else
        {
            AchievementCountGo.gameObject.SetActive(true);
            AchievementTex.text = AchievementCount.ToString();
        }
        
    }

    /// <summary>
    /// Runs at most once per OnView that set the flag. It waits for time sync, and the flag is
    /// cleared before the eligibility check, so an ineligible player is not re-checked on later
    /// frames.
    /// </summary>
    public void BrokenDetect()
    {
        if (!IsBrokenDetectNeed)
        {
            return;
        }

        if (!TimeManager.Instance.Sync)
        {
            return;
        }

        IsBrokenDetectNeed = false;

        if (UserModel.Instance.ChipBonusBrokenEnable())
        {
            

            TipGetChipsBrokenControllers.CurChipsGet = ConfigSettingModel.Instance.Common.BonusBroken.Amount;
            TipGetChipsBrokenControllers.IntialPosition = Vector3.zero;
            // Hands over this screen's particle effect so the bonus popup can play the chip
            // collection from it.
            TipGetChipsBrokenControllers.CurParticlesChipAdCollect = Instance.CurParticlesChipAdCollect;
            MainController.Instance.NavigateTo("TipGetChipsBroken",true);
        }
    }




    /// <summary>
    /// The order matters: free-chips state, then the offer countdown, then the low-chip bonus, all
    /// after the base update.
    /// </summary>
    protected override void Update() 
    {
        base.Update();

        FreeChipsDetect();

        StoreItemSpecialTimeDetect();

        BrokenDetect();
    }
}
