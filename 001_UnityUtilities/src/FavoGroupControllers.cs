/*
 * Shows the collection overview screen and its all-groups reward. OnView refreshes the group list
 * through CurFavoGroupItemManageBe, sets the reward panels from FavoModel flags, plays the
 * optional book-cover effect, then hides the screen it was opened from; the back key re-shows that
 * same screen. The statics BackType and IsBookOpenEffect are set by other screens and read during
 * OnView, so they must be set before it runs. GetReward moves FavoModel from complete to rewarded
 * and credits chips.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class FavoGroupControllers : BaseSceneController
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken controller of this type.
    /// </summary>
    public static FavoGroupControllers Instance;

    public FavoGroupItemManageBe CurFavoGroupItemManageBe;

    /// <summary>
    /// Read by ViewEffect on each OnView; FavoItemsControllers sets it to false before navigating
    /// back here, so the cover and page sound are skipped on that return.
    /// </summary>
    public static bool IsBookOpenEffect;
    public Animator curBookOpenAnimator;
    public Image BookCover;


    /// <summary>
    /// Any value other than 1 is treated as coming from the game screen: OnView hides
    /// GamePlayBaseControllers.InstanceBase and the back key restores it.
    /// </summary>
    public static int BackType;//1 返回大厅

    public GameObject UnCompleteGo;
    public Text BonusAmountTex;
    public GameObject CompleteGo;
    public Button RewardBtn;
    public ScaleContinueEffectBe RewardBtnScaleContinueEffectBe;

    public Image AllCompleteIcon;



    protected override void Awake()
    {
        base.Awake();
        Instance = this; 

    }

    protected override void Start()
    {
        base.Start();

    }

    public override void OnView()
    {
        base.OnView();

        FavoGroupRefresh();
        CompleteRefresh();
        ViewEffect();
        // Hides the calling screen while this one is shown; OnBackKeyPressed uses the same
        // BackType test to re-show it, so BackType must not change in between.
        if (BackType == 1)
        {
            if (HomeControllers.Instance != null)
            {
                HomeControllers.Instance.gameObject.SetActive(false);
            }
        }        
        else
        {
            if (GamePlayBaseControllers.InstanceBase != null)
            {
                GamePlayBaseControllers.InstanceBase.gameObject.SetActive(false);
            }
        }
    }

    public void ViewEffect()
    {
        if (IsBookOpenEffect)
        {
            BookCover.gameObject.SetActive(true);


            // The page sound plays only when the cover is shown and the user has sound enabled.
            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("turn_page", 1f);
            }
        }       
        else
        {
            BookCover.gameObject.SetActive(false);
        }
    }

    public override void OnFocus()
    {
        base.OnFocus();
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        // 返回操作
        Close();
        if (BackType == 1)
        {
            if (HomeControllers.Instance != null)
            {
                HomeControllers.Instance.gameObject.SetActive(true);
            }
        }
        else
        {
            if (GamePlayBaseControllers.InstanceBase != null)
            {
                GamePlayBaseControllers.InstanceBase.gameObject.SetActive(true);
                // The null check lets a game screen without a collection box skip the reset.
                if (GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurFavoBoxManager != null)
                {
                    GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurFavoBoxManager.Reset();                
                }
            }            
        }      
    }

    public void Help()
    {
        MainController.Instance.NavigateTo("FavoHelp", true);
    }

    public void FavoGroupRefresh()
    {
        CurFavoGroupItemManageBe.Refresh();
    }

    /// <summary>
    /// Picks one of three states: rewarded shows CompleteGo and the all-complete icon; complete but
    /// unclaimed shows the pending panel with the reward button; otherwise only the pending panel.
    /// IsReward is tested first, so it wins even when IsComplete is also true.
    /// </summary>
    public void CompleteRefresh()
    { 
        if (FavoModel.Instance.IsReward)
        {
            UnCompleteGo.gameObject.SetActive(false);
            RewardBtn.gameObject.SetActive(false);
            CompleteGo.gameObject.SetActive(true);

            AllCompleteIcon.gameObject.SetActive(true);
        }
        else
        {
            if (FavoModel.Instance.IsComplete)
            {
                UnCompleteGo.gameObject.SetActive(true);
                RewardBtn.gameObject.SetActive(true);
                // HintEnd is called before HintStart so each refresh begins the pulse from a
                // stopped state.
                RewardBtnScaleContinueEffectBe.HintEnd();
                RewardBtnScaleContinueEffectBe.HintStart();

                CompleteGo.gameObject.SetActive(false);
                AllCompleteIcon.gameObject.SetActive(false);
            }
            else
            {
                UnCompleteGo.gameObject.SetActive(true);
                RewardBtn.gameObject.SetActive(false);
                CompleteGo.gameObject.SetActive(false);
                AllCompleteIcon.gameObject.SetActive(false);
            }
        }
        // Set in every state; Suit20Reward is formatted with N0, so 1500000 becomes 1,500,000
        // under an English culture, then placed into the "{0} Chips" pattern.
        BonusAmountTex.text = Language.LanguageService.Instance.GetFromFile("Favo", "RewardChips", "{0} Chips", ConfigSettingModel.Instance.FavoReward.Suit20Reward.ToString("N0"));    
    }

    /// <summary>
    /// Only IsComplete is checked; the claim UI is hidden and IsReward set before Suit20Reward is
    /// added to UserModel.Instance.Chip, and the new balance is reported to TrackingChipBe when one
    /// exists.
    /// </summary>
    public void GetReward()
    {
        if (!FavoModel.Instance.IsComplete)
        {
            return;
        }
        UnCompleteGo.gameObject.SetActive(false);
        RewardBtn.gameObject.SetActive(false);
        FavoModel.Instance.IsReward = true;
        UserModel.Instance.Chip += ConfigSettingModel.Instance.FavoReward.Suit20Reward;
        if (TrackingChipBe.Instance != null)
        {
            TrackingChipBe.Instance.GetCurrency("Chips", ConfigSettingModel.Instance.FavoReward.Suit20Reward, UserModel.Instance.Chip, "Favo_SuitAllCompleteReward");
        }
        
        CompleteGo.gameObject.SetActive(true);
        AllCompleteIcon.gameObject.SetActive(true);
        // The icon starts at three times its size and shrinks to normal in 0.2 s; SetUpdate(true)
        // lets the tween run regardless of Time.timeScale.
        AllCompleteIcon.transform.localScale =Vector3.one * 3;
        AllCompleteIcon.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).SetEase(Ease.InCirc);
        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("Complete", 1f);
        }
        // Only when a game screen with a bottom bar exists and no hand is in progress are its bet
        // controls re-enabled and Bet(1) called.
        if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayBottomBe != null && GamePlayBaseControllers.InstanceBase.IsNotGaming())
        {
            GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
            GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
        }
    }

    public void CloseE()
    {
        Close();
    }

    protected override void Update()
    {
        base.Update();
    }

}
