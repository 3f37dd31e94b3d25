/*
 * Rebuilds the scrolling store list from the configured store items: it sorts them, destroys the
 * old rows and then creates a video-bonus row followed by one StoreItemBe per item, stacked
 * downward. The video row is always created but only shown, and only takes up space, when an ad
 * can play and the user has video bonuses left. Reset repeats that check on the existing rows and
 * moves them without recreating them, so it depends on Intial having run first. The content height
 * is kept equal to the visible row count times ItemHeight so the ScrollRect can scroll the whole
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemManageBe : MonoBehaviour {
    private Store CurStore;

    public ScrollRect ScrollRect;

    public RectTransform ContentRectTransform;

    public GameObject ItemGo;

    public GameObject VideoItemGo;

    public StoreVideoBonusItemBe curStoreVideoBonusItemBe;
   
    /// <summary>
    /// Item rows in display order, filled by Intial and moved by Reset; the video row is not in
    /// this list.
    /// </summary>
    public List<StoreItemBe> StoreItemBeList = new List<StoreItemBe>();

    private bool isVideoAdShow = false;

    /// <summary>
    /// Local position of the first row; each later row sits ItemHeight (100) lower.
    /// </summary>
    private Vector2 ItemTopPosotion = new Vector2(0, -50);

    private float ItemWidth = 1080f;

    private float ItemHeight = 100f;

    private Vector2 curPosotion;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }



    #region 初始化
    /// <summary>
    /// 初始化
    /// </summary>
    public void Intial()
    {
        CurStore = ConfigSettingModel.Instance.Store;

        if (
            CurStore == null ||
            CurStore.StoreItem == null ||
            CurStore.StoreItem.Count<=0
            )
        {
            // With no items the method returns before destroying anything, so any rows already in
            // the list stay.
            return;
        }

        //store item排序
        CurStore.StoreItem.Sort(ConfigSettingModel.StoreCompareByIndex);


        //清楚所有item格
        for (int i = ContentRectTransform.childCount - 1; i >= 0; i--)   //必须是  i >= 0
        {
            // Destroy only takes effect at the end of the frame, so each child is deactivated
            // first to hide it at once.
            Transform child = ContentRectTransform.GetChild(i);

            child.gameObject.SetActive(false);

            Destroy(child.gameObject);
        }




        try
        {


            //gamobject 不能重用 会导致空内存
            //加入视频广告奖励
            isVideoAdShow = false;
            if (
                VungleMainManager.Instance.IsAdPlayable &&
                UserModel.Instance.VideoBonusCount > 0
            )
            {
                isVideoAdShow = true;
            }

            // Interim size; the real width and height are set after the rows are placed.
            ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);


            curPosotion = ItemTopPosotion;


            // The video row is always created at the top slot, even when hidden, so Reset can show
            // it later.
            GameObject go = Instantiate(VideoItemGo);

            go.transform.SetParent(ContentRectTransform, false);

            go.transform.localPosition = curPosotion;


            
            curStoreVideoBonusItemBe = go.GetComponent<StoreVideoBonusItemBe>();

            curStoreVideoBonusItemBe.Intial(0);

            if (!isVideoAdShow)
            {
                curStoreVideoBonusItemBe.gameObject.SetActive(false);
            }
            else
            {
                curStoreVideoBonusItemBe.gameObject.SetActive(true);

                // Only a visible video row uses the top slot; otherwise the first item takes it.
                curPosotion += new Vector2(0, -ItemHeight);
            }


            StoreItemBeList.Clear();

            // Rows are placed in sorted order, e.g. with the video row shown, items go at y =
            // -150, -250, -350 and so on.
            for (int i = 0; i < CurStore.StoreItem.Count; i++)
            {
                StoreItem inStoreItem = CurStore.StoreItem[i];

                UnityUtilities.Models.MarketProduct inMarketProduct = MainController.Instance.MarketProductGet(inStoreItem.Id);

                GameObject GoItem = Instantiate(ItemGo);

                GoItem.transform.SetParent(ContentRectTransform, false);

                GoItem.transform.localPosition = curPosotion;

                StoreItemBe CurStoreItemBe = GoItem.GetComponent<StoreItemBe>();

                // Passes the loop index i, which StoreItemBe compares with the IAP product array
                // length.
                CurStoreItemBe.Intial(i, inStoreItem, inMarketProduct);

                StoreItemBeList.Add(CurStoreItemBe);

                curPosotion += new Vector2(0, -ItemHeight);
            }


            if (!isVideoAdShow)
            {
                // Height is the visible row count times 100, e.g. 5 items give 500, or 600 when
                // the video row is shown.
                ContentRectTransform.sizeDelta = new Vector2(ItemWidth, CurStore.StoreItem.Count * ItemHeight);
            }
            else
            {
                ContentRectTransform.sizeDelta = new Vector2(ItemWidth, (CurStore.StoreItem.Count + 1) * ItemHeight);
            }
        }
        catch (Exception e)
        {
            // An exception stops the build midway, so the list may hold only some rows; only the
            // message is logged.
            UnityUtilities.Debugger.Error(e.Message);
        }
    }
    #endregion

    #region reset
    /// <summary>
    /// Reads CurStore and curStoreVideoBonusItemBe, both set by Intial, so Intial must have run and
    /// built the video row first.
    /// </summary>
    public void Reset()
    {
        if(curStoreVideoBonusItemBe != null)
        {
            // Refreshes the video row's bonus text and remaining count before its visibility is
            // decided.
            curStoreVideoBonusItemBe.Intial(0);
        }


              

        //加入视频广告奖励
        isVideoAdShow = false;
        if (
            VungleMainManager.Instance.IsAdPlayable &&
            UserModel.Instance.VideoBonusCount > 0
        )
        {
            isVideoAdShow = true;
        }

        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);

        curPosotion = ItemTopPosotion;

        if (!isVideoAdShow)
        {
            curStoreVideoBonusItemBe.gameObject.SetActive(false);
        }
        else
        {
            curStoreVideoBonusItemBe.gameObject.SetActive(true);

            curPosotion += new Vector2(0, -ItemHeight);
        }

        for (int i = 0; i < StoreItemBeList.Count; i++)
        {
            StoreItemBe  CurStoreItemBe = StoreItemBeList[i];

            // Rows are only moved, not rebuilt, so item content from the last Intial stays as it
            // was.
            CurStoreItemBe.transform.localPosition = curPosotion;

            curPosotion += new Vector2(0, -ItemHeight);
        }

        if (!isVideoAdShow)
        {
            ContentRectTransform.sizeDelta = new Vector2(ItemWidth, CurStore.StoreItem.Count * ItemHeight);
        }
        else
        {
            ContentRectTransform.sizeDelta = new Vector2(ItemWidth, (CurStore.StoreItem.Count + 1) * ItemHeight);
        }


        // Moves the content back to the origin, which scrolls the list back to the top.
        ContentRectTransform.localPosition = Vector3.zero;
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
    }
}
