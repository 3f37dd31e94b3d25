/*
 * Builds the scrolling trainer store list from the configured StoreEV entries. Intial sorts the
 * entries, clears the old rows, creates one StoreEVItemBe per entry stacked downward and sizes the
 * content to fit. Reset lays the existing rows out again and returns the content to its origin.
 * Reset reads the entries kept by Intial, so Intial must run first with a valid store.
 */
using DG.Tweening;
using Language;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class StoreEVItemManageBe : MonoBehaviour
{
    private StoreEV CurStoreEV;
    public ScrollRect ScrollRect;
    public RectTransform ContentRectTransform;
    public GameObject ItemGo;
    public List<StoreEVItemBe> StoreEVItemBeList = new List<StoreEVItemBe>();
    /// <summary>
    /// The first row sits 50 units below the content's top, and each following row 100 units lower.
    /// </summary>
    Vector2 ItemTopPosotion = new Vector2(0, -50);
    float ItemWidth = 1080;
    float ItemHeight = 100;
    private Vector2 curPosotion;
    // Use this for initialization
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    #region Public Method---------------------------------
    public void Intial()
    {
        CurStoreEV = ConfigSettingModel.Instance.StoreEV;
        // With no store data the call returns early, and any rows already built stay in place.
        if (CurStoreEV == null || CurStoreEV.StoreItem == null || CurStoreEV.StoreItem.Count <= 0)
            return;
        // The config list itself is sorted in place, and each row's index is its position after
        // sorting.
        CurStoreEV.StoreItem.Sort(ConfigSettingModel.StoreCompareByIndex);
        for (int j = ContentRectTransform.childCount - 1; j >= 0; j--)//去除
        {
            var tran = ContentRectTransform.GetChild(j);
            // Destroy takes effect only at the end of the frame, so rows are hidden at once to
            // keep them from showing alongside the new ones.
            tran.gameObject.SetActive(false);
            Destroy(tran.gameObject);
        }
        try
        {
            ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);
            curPosotion = ItemTopPosotion;
            StoreEVItemBeList.Clear();
            for (int i = 0; i < CurStoreEV.StoreItem.Count; i++)
            {
                StoreItem inStoreItem = CurStoreEV.StoreItem[i];
                var inMarketProduct = MainController.Instance.MarketProductGet(inStoreItem.Id);
                GameObject ItemGoTemp = Instantiate(ItemGo);
                ItemGoTemp.transform.SetParent(ContentRectTransform, false);
                ItemGoTemp.transform.localPosition = curPosotion;
                StoreEVItemBe StoreEVItemBeTemp = ItemGoTemp.GetComponent<StoreEVItemBe>();
                StoreEVItemBeTemp.Intial(i, inStoreItem, inMarketProduct);
                StoreEVItemBeList.Add(StoreEVItemBeTemp);
                curPosotion += new Vector2(0, -ItemHeight);
            }
            // For three entries, rows sit at y -50, -150 and -250 and the content is 1080 by 300.
            // An exception mid-loop is logged and leaves only the rows built so far.
            ContentRectTransform.sizeDelta = new Vector2(ItemWidth, CurStoreEV.StoreItem.Count * ItemHeight);
        }
        catch (Exception ex)
        {
            UnityUtilities.Debugger.Error(ex.Message);
        }
    }

    public void Reset()
    {
        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);
        curPosotion = ItemTopPosotion;
        for (int i = 0; i < StoreEVItemBeList.Count; i++)
        {
            var StoreEVItemBeTemp = StoreEVItemBeList[i];
            StoreEVItemBeTemp.transform.localPosition = curPosotion;
            curPosotion += new Vector2(0, -ItemHeight);
        }

        ContentRectTransform.sizeDelta = new Vector2(ItemWidth, CurStoreEV.StoreItem.Count * ItemHeight);
        ContentRectTransform.localPosition = Vector3.zero;
    }
    #endregion
    #region Event---------------------------------

    #endregion


    // Update is called once per frame
    void Update()
    {

    }
}
