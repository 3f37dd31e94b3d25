/*
 * Drives one row of the achievement list, whose achievement has three goal tiers that are each
 * completed and then rewarded in order. AchievementRefresh shows the first unrewarded tier's text,
 * reward and progress target, and shows a claim button when some tier is complete but not yet
 * rewarded. AwardGet starts a star tween whose end calls AwardGetComplete, which pays chips, marks
 * the tier rewarded and swaps the row for a refreshed copy with a slide. AwardGet and
 * AwardGetComplete pass the tier, amount and star through private fields, so one claim must finish
 * before the next begins.
 */
using Language;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievementItemBe : MonoBehaviour
{

    public AchievementItem CurAchievementItem;
    public AchievementComplete CurAchievementComplete;
    public Text NameTex;
    public Text DesTex;
    public Image AwardIconIma;
    public Text AwardAmountTex;
    public AchievementProcessBe CurAchievementProcessBe;
    public Button AwardGetBtn;
    /// <summary>
    /// Set to 1 while a claim is waiting and 0 otherwise; the list manager sorts rows by it.
    /// </summary>
    public int AwardGetFlag;
    public ScaleContinueEffectBe CurScaleContinueEffectBe;
    /// <summary>
    /// Original parent of the flying star, restored when its tween ends.
    /// </summary>
    private Transform CurStarParent;
    private Transform CurStar;
    public Image Star1Ima;
    public Image Star2Ima;
    public Image Star3Ima;
    public Image DoneIcon;
    public GameObject UnCompleteGo;
    public GameObject CompleteGo;
    /// <summary>
    /// Tier (1 to 3) picked by AwardGet, which AwardGetComplete then marks as rewarded.
    /// </summary>
    private int AchievementGoalId = 0;
    /// <summary>
    /// Chips for that tier. It stays 0 if the chosen tier is not complete, and then no tween runs.
    /// </summary>
    private int AwardAmountGet = 0;
    /// <summary>
    /// Copy of this row made at claim time; it slides away and is then destroyed.
    /// </summary>
    private GameObject oldAchievementGo;
    private Transform oldGetRewardTransform;
    private Button oldGetRewardButton;


    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    public void Intial(int inIndex, AchievementItem achievementItem, AchievementComplete achievementComplete)
    {
        CurAchievementItem = achievementItem;
        CurAchievementComplete = achievementComplete;


        AchievementRefresh();
    }

    public void AchievementRefresh()
    {
        // Stars are set from the rewarded tiers before the text and button state are chosen.
        StarRefresh();

        NameTex.text = LanguageService.Instance.GetFromFile("Common", CurAchievementItem.Name, string.Empty);
        // The text uses the target of the first tier not yet rewarded. For example, tier 1
        // rewarded and tier 2 not gives Goal2, and once all three are rewarded Goal3 stays shown.
        if (!CurAchievementComplete.Goal1IsReward)
        {
            DesTex.text = string.Format(LanguageService.Instance.GetFromFile("Common", CurAchievementItem.Name + "Des", "{0}"), CurAchievementItem.Goal1);
        }
        else if (!CurAchievementComplete.Goal2IsReward)
        {
            DesTex.text = string.Format(LanguageService.Instance.GetFromFile("Common", CurAchievementItem.Name + "Des", "{0}"), CurAchievementItem.Goal2);
        }
        else
        {
            DesTex.text = string.Format(LanguageService.Instance.GetFromFile("Common", CurAchievementItem.Name + "Des", "{0}"), CurAchievementItem.Goal3);
        }


        // Tiers are checked in order, and the first one that is complete but unrewarded swaps the
        // progress bar for the claim button and starts its hint effect.
        if (CurAchievementComplete.Goal1IsComplete && !CurAchievementComplete.Goal1IsReward)
        {
            CurAchievementProcessBe.gameObject.SetActive(false);
            AwardGetBtn.gameObject.SetActive(true);
            CurScaleContinueEffectBe.HintStart();
            AwardGetFlag = 1;
        }
        else if (CurAchievementComplete.Goal2IsComplete && !CurAchievementComplete.Goal2IsReward)
        {
            CurAchievementProcessBe.gameObject.SetActive(false);
            AwardGetBtn.gameObject.SetActive(true);
            CurScaleContinueEffectBe.HintStart();
            AwardGetFlag = 1;
        }
        else if (CurAchievementComplete.Goal3IsComplete && !CurAchievementComplete.Goal3IsReward)
        {
            CurAchievementProcessBe.gameObject.SetActive(false);
            AwardGetBtn.gameObject.SetActive(true);
            CurScaleContinueEffectBe.HintStart();
            AwardGetFlag = 1;
        }
        else
        {
            CurAchievementProcessBe.gameObject.SetActive(true);
            AwardGetBtn.gameObject.SetActive(false);
            CurScaleContinueEffectBe.HintEnd();
            AwardGetFlag = 0;
        }

        // The unfinished group stays visible until the third tier is rewarded.
        if (!CurAchievementComplete.Goal3IsReward)
        {
            UnCompleteGo.gameObject.SetActive(true);
        }
        else
        {
            UnCompleteGo.gameObject.SetActive(false);
        }

        // The reward amount and the bar target follow the same tier as the description.
        if (!CurAchievementComplete.Goal1IsReward)
        {
            AwardAmountTex.text = CurAchievementItem.Goal1Reward.ToString();
            CurAchievementProcessBe.SetNeedValue(CurAchievementItem.Goal1);
        }
        else if (!CurAchievementComplete.Goal2IsReward)
        {
            AwardAmountTex.text = CurAchievementItem.Goal2Reward.ToString();
            CurAchievementProcessBe.SetNeedValue(CurAchievementItem.Goal2);
        }
        else
        {
            AwardAmountTex.text = CurAchievementItem.Goal3Reward.ToString();
            CurAchievementProcessBe.SetNeedValue(CurAchievementItem.Goal3);
        }

        // This runs after SetNeedValue, so the bar is measured against the new tier target.
        ProcessRefresh();

        // The done state shows only after all three tiers are rewarded.
        if (!CurAchievementComplete.Goal3IsReward)
        {
            CompleteGo.gameObject.SetActive(false);
        }
        else
        {
            CompleteGo.gameObject.SetActive(true);
        }
    }

    public void StarRefresh()
    {
        // All stars are hidden first so no star stays on from an earlier state; then one star
        // shows for each rewarded tier.
        Star1Ima.gameObject.SetActive(false);
        Star2Ima.gameObject.SetActive(false);
        Star3Ima.gameObject.SetActive(false);
        if (CurAchievementComplete.Goal1IsReward)
        {
            Star1Ima.gameObject.SetActive(true);
        }
        if (CurAchievementComplete.Goal2IsReward)
        {
            Star2Ima.gameObject.SetActive(true);
        }
        if (CurAchievementComplete.Goal3IsReward)
        {
            Star3Ima.gameObject.SetActive(true);
        }
    }

    public void ProcessRefresh()
    {
        // Starting at 0 makes the bar climb again toward TarValue on each refresh, since
        // AchievementProcessBe moves CurValue up to TarValue frame by frame.
        CurAchievementProcessBe.CurValue = 0;
        // Each achievement id maps to one counter. An id outside "1" to "15" leaves TarValue as it
        // was.
        switch (CurAchievementItem.Id)
        {
            case "1":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.PlayCount;
                break;
            case "2":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.WinCount;
                break;
            case "3":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.VideoAdCount;
                break;
            case "4":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.MiniGameCount;
                break;
            case "5":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.MiniGameWinAmount;
                break;
            case "6":
                CurAchievementProcessBe.TarValue = AchievementModel.UnlockCount;
                break;
            case "7":
                CurAchievementProcessBe.TarValue = UserModel.Instance.Level;
                break;
            case "8":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.WinAmount;
                break;
            case "9":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.PlayTime;
                break;
            case "10":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.StraightCount;
                break;
            case "11":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.FlushCount;
                break;
            case "12":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.FullHouseCount;
                break;
            case "13":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.FourKindCount;
                break;
            case "14":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.StraightFlushCount;
                break;
            case "15":
                CurAchievementProcessBe.TarValue = AchievementModel.Instance.NaturalRoyalFlushCount;
                break;
        }

    }

    public void AwardGet()
    {
        // The button hides at once so a second tap cannot start another claim.
        AwardGetBtn.gameObject.SetActive(false);
        AwardAmountGet = 0;
        // Only the first unrewarded tier is considered; if it is not complete yet, nothing else
        // happens.
        if (!CurAchievementComplete.Goal1IsReward)
        {
            if (CurAchievementComplete.Goal1IsComplete)
            {
                AchievementGoalId = 1;
                AwardAmountGet = CurAchievementItem.Goal1Reward;
                CurStarParent = Star1Ima.transform.parent;
                CurStar = Star1Ima.transform;

                // The star moves under the background object and to the last sibling so it draws
                // over the list. It then shrinks from 8x to normal in 0.2 s before
                // AwardGetComplete runs.
                CurStar.transform.SetParent(AchievementControllers.Instance.bgGo.transform);
                CurStar.transform.SetAsLastSibling();
                Star1Ima.gameObject.SetActive(true);
                Star1Ima.transform.localScale = Vector3.one * 8;
                Star1Ima.transform.DOScale(1, 0.2f).OnComplete(AwardGetComplete);

            }
        }
        else if (!CurAchievementComplete.Goal2IsReward)
        {
            if (CurAchievementComplete.Goal2IsComplete)
            {
                AchievementGoalId = 2;
                AwardAmountGet = CurAchievementItem.Goal2Reward;

                CurStarParent = Star2Ima.transform.parent;
                CurStar = Star2Ima.transform;

                CurStar.transform.SetParent(AchievementControllers.Instance.bgGo.transform);
                CurStar.transform.SetAsLastSibling();
                Star2Ima.gameObject.SetActive(true);
                Star2Ima.transform.localScale = Vector3.one * 8;
                Star2Ima.transform.DOScale(1, 0.2f).OnComplete(AwardGetComplete);

            }
        }
        else
        {
            if (!CurAchievementComplete.Goal3IsReward)
            {
                if (CurAchievementComplete.Goal3IsComplete)
                {
                    AchievementGoalId = 3;
                    AwardAmountGet = CurAchievementItem.Goal3Reward;

                    CurStarParent = Star3Ima.transform.parent;
                    CurStar = Star3Ima.transform;

                    CurStar.transform.SetParent(AchievementControllers.Instance.bgGo.transform);
                    CurStar.transform.SetAsLastSibling();
                    Star3Ima.gameObject.SetActive(true);
                    Star3Ima.transform.localScale = Vector3.one * 8;
                    Star3Ima.transform.DOScale(1, 0.2f).OnComplete(AwardGetComplete);

                }


            }

        }
    }

    private void AwardGetComplete()
    {
        // Puts the star back under its row, whether or not a reward follows.
        CurStar.transform.SetParent(CurStarParent);
        CurStar.transform.SetAsLastSibling();

        // With no amount, the tier stays unrewarded and the row keeps its state.
        if (AwardAmountGet <= 0)
        {
            return;
        }


        UserModel.Instance.Chip += AwardAmountGet;

        if (TrackingChipBe.Instance != null)
        {
            // The event label joins the id and the tier, so id "4" with tier 2 gives
            // "Achievement_4_2".
            TrackingChipBe.Instance.GetCurrency("Chips", AwardAmountGet, UserModel.Instance.Chip, "Achievement_" + CurAchievementItem.Id + "_" + AchievementGoalId);
        }


        // The tier is marked before AchievementRefresh so the refresh moves on to the next tier.
        switch (AchievementGoalId)
        {
            case 1:
                CurAchievementComplete.Goal1IsReward = true;
                break;
            case 2:
                CurAchievementComplete.Goal2IsReward = true;
                break;
            case 3:
                CurAchievementComplete.Goal3IsReward = true;
                break;
        }

        if (HomeControllers.Instance.CurParticlesChipAchievementCollect != null)
        {
            HomeControllers.Instance.CurParticlesChipAchievementCollect.gameObject.SetActive(true);
            // The chip particles start from the reward icon's world position.
            HomeControllers.Instance.CurParticlesChipAchievementCollect.IntialWorldPosition = AwardIconIma.transform.position;
            HomeControllers.Instance.CurParticlesChipAchievementCollect.EffectStart();
            HomeControllers.Instance.CurParticlesChipAchievementCollect.transform.SetParent(AchievementControllers.Instance.bgGo.transform, false);
        }
        // The copy is taken before the refresh, so it still shows the claimed tier while it slides
        // to x -1080 over 1 s and is then destroyed.
        oldAchievementGo = Instantiate(gameObject);
        oldAchievementGo.transform.SetParent(transform.parent, false);
        oldAchievementGo.transform.localPosition = transform.localPosition;
        oldAchievementGo.transform.DOLocalMoveX(-1080, 1).OnComplete(OldAchievementMoveComplete);

        // The copy's claim button is disabled so it cannot be pressed while it leaves.
        oldGetRewardTransform = oldAchievementGo.transform.FindChild("UnComplete/AwardGet");
        if (oldGetRewardTransform != null)
        {
            oldGetRewardButton = oldGetRewardTransform.GetComponent<Button>();
            if (oldGetRewardButton != null)
            {
                oldGetRewardButton.interactable = false;
            }
        }

        AchievementRefresh();


        // The refreshed row starts 1200 to the right and slides to x 0 over 1 s.
        transform.localPosition = transform.localPosition + new Vector3(1200, 0, 0);
        transform.DOLocalMoveX(0, 1).OnComplete(NewAchievementMoveComplete);

        // The claim button stays off until that slide ends in NewAchievementMoveComplete.
        AwardGetBtn.interactable = false;
        HomeControllers.Instance.AchievementCountRefresh();
    }
    public void OldAchievementMoveComplete()
    {
        if (oldAchievementGo != null)
        {
            oldAchievementGo.SetActive(false);
            Destroy(oldAchievementGo);
        }
    }

    public void NewAchievementMoveComplete()
    {
        AwardGetBtn.interactable = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
