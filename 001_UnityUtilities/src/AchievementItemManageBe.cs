/*
 * Builds the scrollable achievement list from the configured items and lays the rows out from top
 * to bottom. Intial sorts the items by Index, clears the old rows, creates one row per item, then
 * reorders the rows so claimable ones come first. Reset replays a drop-in animation and refreshes
 * each row's progress bar.
 */
using Language;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievementItemManageBe : MonoBehaviour
{
    private Achievement CurAchievement;
    public System.Collections.Generic.List<AchievementItemBe> AchievementItemBeList = new System.Collections.Generic.List<AchievementItemBe>();
    public ScrollRect ScrollRect;
    public RectTransform ContentRectTransform;
    public GameObject ItemGo;
    private Vector2 curPosotion;
    /// <summary>
    /// This is half of ItemHeight, so the first row's center sits 65 below the content top.
    /// </summary>
    private Vector2 ItemTopPosotion = new Vector2(0, -65);
    private float ItemWidth = 890;
    private float ItemHeight = 130;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {



    }

    public void Intial()
    {
        CurAchievement = ConfigSettingModel.Instance.Achievement;
        // With no items nothing changes, and any earlier rows remain.
        if (CurAchievement == null || CurAchievement.AchievementItem == null || CurAchievement.AchievementItem.Count <= 0)
        {
            return;
        }

        CurAchievement.AchievementItem.Sort(ConfigSettingModel.AchievementCompareByIndex);



        // Walks backwards and hides each child at once, since Destroy only takes effect later in
        // the frame.
        for (int i = ContentRectTransform.childCount - 1; i >= 0; i--)
        {
            Transform child = ContentRectTransform.GetChild(i);
            child.gameObject.SetActive(false);
            Destroy(child.gameObject);
        }

        try
        {
            ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);
            curPosotion = ItemTopPosotion;
            AchievementItemBeList.Clear();
            // Rows are first created in Index order, because AwardGetFlag is only known once each
            // row's Intial has run.
            for (int i = 0; i < CurAchievement.AchievementItem.Count; i++)
            {
                AchievementItem achievementItem = CurAchievement.AchievementItem[i];
                AchievementComplete achievementComplete = AchievementModel.Instance.AchievementCompleteGetById(achievementItem.Id);

                GameObject itemTarget = Instantiate(ItemGo);
                itemTarget.transform.SetParent(ContentRectTransform, false);
                itemTarget.transform.localPosition = curPosotion;


                AchievementItemBe achievementItemBe = itemTarget.GetComponent<AchievementItemBe>();
                achievementItemBe.Intial(i, achievementItem, achievementComplete);
                AchievementItemBeList.Add(achievementItemBe);
                curPosotion += new Vector2(0, -ItemHeight);
            }
            // For example, flags 0, 1, 0 for Index 1, 2, 3 give the order 2, 1, 3.
            AchievementItemBeList.Sort(AchievementItemBeCompareByAwardGetFlag);

            curPosotion = ItemTopPosotion;
            for (int i = 0; i < AchievementItemBeList.Count; i++)
            {
                AchievementItemBe achievementItemBe = AchievementItemBeList[i];
                achievementItemBe.transform.localPosition = curPosotion;
                curPosotion += new Vector2(0, -ItemHeight);
            }

            // Height is the item count times 130, so 15 items give 1950.
            ContentRectTransform.sizeDelta = new Vector2(ItemWidth, CurAchievement.AchievementItem.Count * ItemHeight);

        }
        catch (System.Exception exception)
        {
            // Only the message is logged, and rows made before the error remain.
            UnityUtilities.Debugger.Error(exception.Message);
        }
    }

    /// <summary>
    /// Rows with the higher AwardGetFlag come first, then rows with the lower Index.
    /// </summary>
    public static int AchievementItemBeCompareByAwardGetFlag(AchievementItemBe achievementItemBe1, AchievementItemBe achievementItemBe2)
    {
        if (achievementItemBe1.AwardGetFlag > achievementItemBe2.AwardGetFlag)
        {
            return -1;
        }
        else if (achievementItemBe1.AwardGetFlag < achievementItemBe2.AwardGetFlag)
        {
            return 1;
        }
        else
        {
            if (achievementItemBe1.CurAchievementItem.Index < achievementItemBe2.CurAchievementItem.Index)
            {
                return -1;
            }
            else if (achievementItemBe1.CurAchievementItem.Index == achievementItemBe2.CurAchievementItem.Index)
            {
                return 0;
            }
            return 1;
        }
    }

    public void Reset()
    {
        if (CurAchievement == null)
        {
            return;
        }

        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);
        curPosotion = ItemTopPosotion;
        for (int i = 0; i < AchievementItemBeList.Count; i++)
        {
            AchievementItemBe achievementItemBe = AchievementItemBeList[i];
            // Each row starts 800 below its slot and rises in 0.4 s, delayed 0.1 s per position,
            // so the fifth row starts moving at 0.4 s.
            achievementItemBe.transform.localPosition = curPosotion + new Vector2(0, -800);
            achievementItemBe.transform.DOLocalMove(curPosotion, 0.4f).SetDelay(i * 0.1f);
            curPosotion += new Vector2(0, -ItemHeight);
            // Restarts the row's bar from 0 so it fills again during the drop-in.
            achievementItemBe.ProcessRefresh();
        }

        ContentRectTransform.sizeDelta = new Vector2(ItemWidth, CurAchievement.AchievementItem.Count * ItemHeight);

        // Scrolls the content back to the top.
        ContentRectTransform.localPosition = Vector3.zero;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
