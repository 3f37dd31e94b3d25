/*
 * Shows one collection group's item cards, background art and group reward state, and lets the
 * user step between groups 0 to 19. The static Group selects the group; Intial reloads its
 * FavoGroupCollect and sprites into static fields, then fills FavoItemList, the group panel and
 * the arrow buttons, in that order because the later steps read what GroupDateIntial loaded.
 * Update drives a repeating pulse on the bonus text until the group is rewarded. The back key
 * closes the sell panel first, otherwise returns to the group overview without its book-open
 * effect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Favo：分组对应的小图标
/// </summary>
public class FavoItemsControllers : BaseSceneController
{

    public static FavoItemsControllers Instance;

    /// <summary>
    /// Selected group index, kept in 0..19 by the arrow handlers; it must be set before OnView so
    /// Intial loads the right group.
    /// </summary>
    public static int Group;
    public static FavoGroupCollect CurFavoGroupCollect;
    public static Sprite GroupBgSprite;
    public static Sprite GroupIconSprite;
    public static Sprite FavoIconBgSprite;


    public List<FavoItem> FavoItemList;
    public Material GrayMaterial;

    public Image BgIma;
    public Image GroupIconIma;

    public GameObject UnCompleteGo;
    public GameObject CompleteGo;

    public Text BonusAmountTex;
    private float bonusAmountEffectdelayTime = 2;
    private bool bonusAmountEffect;

    public Button LeftBtn;
    public Button RightBtn;

    public FavoSell CurFavoSell;

    /// <summary>
    /// Loads the group record from FavoModel, then three sprites from Resources using the record's
    /// own Group number in the paths; group 3, for example, loads Textures/FavoIcon/Group3/bg_book.
    /// A missing asset leaves that sprite null.
    /// </summary>
    public static void GroupDateIntial()
    {
        CurFavoGroupCollect = FavoModel.Instance.FavoGroupCollectGet(Group);
        GroupBgSprite = Resources.Load<Sprite>(string.Format("Textures/FavoIcon/Group{0}/bg_book", CurFavoGroupCollect.Group));
        FavoIconBgSprite = Resources.Load<Sprite>(string.Format("Textures/FavoIcon/Group{0}/bg_card", CurFavoGroupCollect.Group));
        GroupIconSprite = Resources.Load<Sprite>(string.Format("Textures/FavoIcon/GroupIcon/favoIcon_{0}", CurFavoGroupCollect.Group));

    }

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
        Intial();
        ViewEffect();
    }

    public void ViewEffect()
    {

    }

    public override void OnFocus()
    {
        base.OnFocus();
    }



    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        // An open sell panel takes the back key first: it is hidden and this screen stays open.
        if (CurFavoSell.gameObject.activeSelf)
        {
            CurFavoSell.gameObject.SetActive(false);
            return;
        }
        OnBackFavoGroup();
    }

    public void OnBackFavoGroup()
    {
        
        Close();
        // Cleared before navigating so the overview's ViewEffect hides the book cover and skips
        // the page sound.
        FavoGroupControllers.IsBookOpenEffect = false;
        MainController.Instance.NavigateTo("FavoGroup", true);
    }

    public void OnHelp()
    {
        MainController.Instance.NavigateTo("FavoHelp", true);
    }

    public void Intial()
    {
        GroupDateIntial();
        FavoItemsRefresh();
        GroupRefresh();
        LeftRightBtnRefresh();

    }

    /// <summary>
    /// Pairs collection entries with item views by position, only up to the shorter of the two
    /// lists; views past the collection count keep what they showed before. Each view gets its
    /// index, its collected state and its config found by group and id, then refreshes.
    /// </summary>
    public void FavoItemsRefresh()
    {
        if (CurFavoGroupCollect == null)
        {
            return;
        }
        for (int i = 0; i < CurFavoGroupCollect.FavoCollect.Count; i++)
        {
            if (i < FavoItemList.Count)
            {
                FavoItemList[i].Index = i;
                FavoItemList[i].CurFavoCollect = CurFavoGroupCollect.FavoCollect[i];
                FavoItemList[i].CurFavo = ConfigSettingModel.FavoGet(CurFavoGroupCollect.Group, CurFavoGroupCollect.FavoCollect[i].Id);
                FavoItemList[i].Refresh();
            }
        }
    }

    public void GroupRefresh()
    {
        if (CurFavoGroupCollect == null)
        {
            return;
        }
        BgIma.sprite = GroupBgSprite ;
        GroupIconIma.sprite = GroupIconSprite;
        // Every view gets the group's card background, including views that FavoItemsRefresh did
        // not fill.
        for (int i = 0; i < FavoItemList.Count; i++)
        {
            FavoItemList[i].IconBg.sprite = FavoIconBgSprite;
        }
        if (CurFavoGroupCollect.IsReward)
        {
            UnCompleteGo.gameObject.SetActive(false);
            CompleteGo.gameObject.SetActive(true);
        }
        else
        {
            UnCompleteGo.gameObject.SetActive(true);
            CompleteGo.gameObject.SetActive(false);
        }
        // Uses the per-group SuitReward, unlike the overview screen's all-groups Suit20Reward.
        BonusAmountTex.text = Language.LanguageService.Instance.GetFromFile("Favo", "RewardChips", "{0} Chips", ConfigSettingModel.Instance.FavoReward.SuitReward.ToString("N0"));
    }

    /// <summary>
    /// Runs each frame: counts down 2 s of scaled time, then scales the text to 1.3 over 0.4 s and
    /// back to 1 after a 0.4 s delay; on completion the timer resets to 2, giving a pulse about
    /// every 2.8 s. The flag blocks new tweens while one runs; the tweens ignore timeScale but the
    /// countdown does not.
    /// </summary>
    private void BonusAmountUpdate()
    {
        // Pulsing stops once the group is rewarded, since GroupRefresh shows CompleteGo only then.
        if (CompleteGo.activeSelf)
        {
            return;
        }
        bonusAmountEffectdelayTime -= Time.deltaTime;
        if (bonusAmountEffectdelayTime<0&&bonusAmountEffect==false)
        {
            bonusAmountEffect = true;
            BonusAmountTex.transform.DOScale(Vector3.one*1.3f, 0.4f).SetEase(Ease.Linear).SetUpdate(true);
            BonusAmountTex.transform.DOScale(Vector3.one * 1f, 0.4f).SetEase(Ease.Linear).SetDelay(0.4f).SetUpdate(true).OnComplete(() =>
            {
                bonusAmountEffectdelayTime = 2;
                bonusAmountEffect = false;
            });
            
        }
    }

    public void OnLeftBtn()
    {
        // Wraps below 0 to 19, so 0 becomes 19, then reloads everything for the new group.
        Group--;
        if (Group < 0)
        {
            Group = 19;
        }
        Intial();
    }

    public void OnRightBtn()
    {
        // Wraps above 19 to 0, so 19 becomes 0.
        Group++;
        if (Group > 19)
        {
            Group = 0;
        }
        Intial();
    }

    /// <summary>
    /// Arrows are hidden at the ends instead of wrapping visibly: left at 0 or below, right at 19
    /// or above.
    /// </summary>
    public void LeftRightBtnRefresh()
    {
        if (Group <= 0)
        {
            LeftBtn.gameObject.SetActive(false);
        }
        else
        {
            LeftBtn.gameObject.SetActive(true);
        }
        if (Group >= 19)
        {
            RightBtn.gameObject.SetActive(false);
        }
        else
        {
            RightBtn.gameObject.SetActive(true);
        }
    }


    protected override void Update()
    {
        base.Update();

        BonusAmountUpdate();
    }

}
