/*
 * Fills a scrolling list with one row per bonus hand of the current mode. Each row shows the
 * hand's localised name and how many times that hand appears in the given draw option's
 * AwardTypeCount. Rows are pooled in EVAwardItemBeList: existing ones are reused and shown again,
 * missing ones are instantiated from ItemGo, and any beyond the mode's hand count are hidden. The
 * mode's ModeBonuItem list and the option's AwardTypeCount are read in parallel by index, so both
 * must have the same length. After filling, the content is resized to fit the rows and its
 * position reset.
 */
using System.Collections.Generic;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class EVAwardItemManageBe : MonoBehaviour
{
    //序号 EV序列号
    public int Index = 0;
    //数据
    public DrawEV CurDrawEV;

    //滑动内容
    public ScrollRect ScrollRect;
    //内容框图
    public RectTransform ContentRectTransform;
    public GameObject ItemGo;

    //赢取列表
    public List<EVAwardItemBe> EVAwardItemBeList = new List<EVAwardItemBe>();

    //当前位置
    private Vector2 curPosotion;
    //物体顶偏移
    private Vector2 ItemTopPosotion = new Vector2(0f, -20f);

    /// <summary>
    /// Each row sits ItemHeight below the previous one, and the content height is the row count
    /// times ItemHeight: with 9 hands the content is 460 by 360.
    /// </summary>
    private float ItemWidth = 460f;
    private float ItemHeight = 40f;

    /// <summary>
    /// Holds the display name of the row being filled. Every switch branch assigns it, so no
    /// earlier row's name carries over.
    /// </summary>
    private string modeBonuItemName = string.Empty;
    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="inIndex">序列号</param>
    /// <param name="inDrawEV">序列数据</param>
    public void Intial(int inIndex, DrawEV inDrawEV)
    {
        // Index and data are stored before the checks, so they record this option even when the
        // list is not rebuilt.
        Index = inIndex;
        CurDrawEV = inDrawEV;

        //内容物大小
        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);
        //开始位置
        curPosotion = ItemTopPosotion;

        // On this early return, and on the one below, the content keeps the one-row, zero-width
        // size set just above.
        if (GamePlayBaseControllers.CurMode1 == null || GamePlayBaseControllers.CurMode1.ModeBonuItem.Count <= 0 || CurDrawEV == null || CurDrawEV.AwardTypeCount.Count <= 0)
        {
            // Rows built for an earlier EV are hidden, so none shows a stale count.
            for (int i = 0; i < EVAwardItemBeList.Count; i++)
            {
                EVAwardItemBeList[i].gameObject.SetActive(false);
            }
            return;
        }

        // AwardTypeCount is indexed by the same position as ModeBonuItem. When the two lengths
        // differ, the method stops here and existing rows keep their old contents.
        if (GamePlayBaseControllers.CurMode1.ModeBonuItem.Count != CurDrawEV.AwardTypeCount.Count)
        {
            return;
        }

        //多余物体禁用
        for (int i = 0; i < EVAwardItemBeList.Count; i++)
        {
            // Rows past the mode's hand count are hidden but stay in the pool for a later mode
            // with more hands.
            if (i >= GamePlayBaseControllers.CurMode1.ModeBonuItem.Count)
            {
                EVAwardItemBeList[i].gameObject.SetActive(false);
            }
        }

        //进行初始化
        for (int i = 0; i < GamePlayBaseControllers.CurMode1.ModeBonuItem.Count; i++)
        {
            //数据
            ModeBonuItem modeBonuItem = GamePlayBaseControllers.CurMode1.ModeBonuItem[i];
            int Count = CurDrawEV.AwardTypeCount[i];

            //物体
            EVAwardItemBe evAwardItemBe = null;
            if (i < EVAwardItemBeList.Count)
            {
                evAwardItemBe = EVAwardItemBeList[i];
            }
            else
            {
                // Only newly made rows are positioned; a reused row keeps the place it got when it
                // was created. That place still matches, because row i is always created while
                // curPosotion is at its i-th step: row 2 sits at y = -20 - 2 × 40 = -100.
                GameObject Go = GameObject.Instantiate(ItemGo);
                // Passing false keeps the prefab's local layout values under the new parent
                // instead of preserving its world position.
                Go.transform.SetParent(ContentRectTransform, false);
                Go.transform.localPosition = curPosotion;

                evAwardItemBe = Go.GetComponent<EVAwardItemBe>();
                EVAwardItemBeList.Add(evAwardItemBe);
            }
            if (!evAwardItemBe.gameObject.activeSelf)
            {
                evAwardItemBe.gameObject.SetActive(true);
            }

            //获取名字
            switch (modeBonuItem.Name)
            {
                // A name not listed here shows as it is written in the config.
                case "Royal Flush":
                    // Each known hand name is looked up in the Common localisation file under a
                    // key of its own, with an empty string passed as the lookup's fallback.
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "RoyalFlush", string.Empty);
                    break;
                case "Straight Flush":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "StraightFlush", string.Empty);
                    break;
                case "Four of a kind":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Fourofakind", string.Empty);
                    break;
                case "Full House":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "FullHouse", string.Empty);
                    break;
                case "Flush":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Flush", string.Empty);
                    break;
                case "Straight":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Straight", string.Empty);
                    break;
                case "Three of a kind":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Threeofakind", string.Empty);
                    break;
                case "Two Pair":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "TwoPair", string.Empty);
                    break;
                case "Jacks or Better":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "JacksorBetter", string.Empty);
                    break;
                case "Tens or Better":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "TensorBetter", string.Empty);
                    break;
                case "Natural Royal Flush":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "NaturalRoyalFlush", string.Empty);
                    break;
                case "Joker Royal Flush":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "JokerRoyalFlush", string.Empty);
                    break;
                case "Five of a Kind":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "FiveofaKind", string.Empty);
                    break;
                case "Kings or Better":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "KingsorBetter", string.Empty);
                    break;
                case "Four Deuces":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "FourDeuces", string.Empty);
                    break;
                case "Wild Royal Flush":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "WildRoyalFlush", string.Empty);
                    break;
                case "Four Aces":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "FourAces", string.Empty);
                    break;
                case "Four 2, 3, or 4":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Four23or4", string.Empty);
                    break;
                case "Four 5-K":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Four5-K", string.Empty);
                    break;
                case "Four Aces w/2, 3, or 4":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "FourAcesw23or4", string.Empty);
                    break;
                case "Four 2, 3, or 4 w/A-4":
                    modeBonuItemName = LanguageService.Instance.GetFromFile("Common", "Four23or4wA-4", string.Empty);
                    break;
                default:
                    modeBonuItemName = modeBonuItem.Name;
                    break;
            }

            //物体初始化
            evAwardItemBe.Intial(i, modeBonuItemName, Count);
            //增加位置
            curPosotion += new Vector2(0f, -ItemHeight);
        }

        //重设内容大小
        ContentRectTransform.sizeDelta = new Vector2(ItemWidth, GamePlayBaseControllers.CurMode1.ModeBonuItem.Count * ItemHeight);
        //重设内容位置
        ContentRectTransform.localPosition = Vector3.zero;
    }

    private void Update()
    {
    }
}
