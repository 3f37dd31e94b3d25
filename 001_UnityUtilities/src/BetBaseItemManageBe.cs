/*
 * Builds the grid of stake buttons from two comma-separated config strings, one of stakes and one
 * of their chip limits. Intial parses both lists, destroys any items left from a previous build,
 * creates one item per stake laid out three to a row, and sizes the scroll content to fit. Refresh
 * later re-checks each item's enabled state, and GetBetBaseFirst reads the first stake without
 * building anything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BetBaseItemManageBe : MonoBehaviour
{
    public ScrollRect ScrollRect;
    
    public RectTransform ContentRectTransform;

    public GameObject ItemGo;

    //存储数据.
    private List<long> BetBaseList = new List<long>();
    /// <summary>
    /// Limits by the same index as the stakes; an entry that fails to parse is stored as
    /// Int64.MaxValue.
    /// </summary>
    private List<long> BetBaseLimitList = new List<long>();

    /// <summary>
    /// Local position of the first item; later items step by ItemWidth across and ItemHeight down.
    /// </summary>
    private Vector2 ItemTopLeftPosotion = new Vector2(-250f, -65f);
    private float ItemWidth = 250f;
    private float ItemHeight = 130f;

    //创建好的数据.
    public List<BetBaseItemBe> BetBaseItemBeList;

    void Awake()
    {
    }

    void Start()
    {
        Intial();
    }

    //初始化
    public void Intial()
    {
        BetBaseList.Clear();
        BetBaseLimitList.Clear();

        // A stake that fails to parse is skipped together with its limit, and a limit that fails
        // to parse counts as missing, so every stake keeps the limit at its own position.
        string[] mBetBase = ConfigSettingModel.Instance.Common.BetBase.Split(new char[] { ',' });
        if (mBetBase != null && mBetBase.Length > 0)
        {
            for (int i = 0; i < mBetBase.Length; i++)
            {
                long mValue = 0;
                try
                {
                    mValue = Convert.ToInt64(mBetBase[i]);
                    BetBaseList.Add(mValue);
                }
                catch (Exception e)
                {
                    string message = e.Message.ToString();
                }
            }
        }

        string[] mBetBaseLimit = ConfigSettingModel.Instance.Common.BetBaseLimit.Split(new char[] { ',' });
        if (mBetBaseLimit != null && mBetBaseLimit.Length > 0)
        {
            for (int i = 0; i < mBetBaseLimit.Length; i++)
            {
                long mValue = 0;
                // Limit entries beyond the number of stakes skip this check and are still parsed
                // and appended.
                if (i < mBetBase.Length && !long.TryParse(mBetBase[i], out mValue))
                {
                    continue;
                }
                try
                {
                    mValue = Convert.ToInt64(mBetBaseLimit[i]);
                    BetBaseLimitList.Add(mValue);
                }
                catch (Exception e)
                {
                    string message = e.Message.ToString();
                    BetBaseLimitList.Add(Int64.MaxValue);
                }
            }
        }

        for (int i = ContentRectTransform.childCount - 1; i >= 0; i--)
        {
            var child = ContentRectTransform.GetChild(i);
            child.gameObject.SetActive(false);//一帧中停用再删除掉，不会制造alloc
            // Destroy only removes the object at the end of the frame, so deactivating it first
            // hides it at once.
            Destroy(child.gameObject);
        }
        BetBaseItemBeList.Clear();

        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);

        Vector2 mPosition = ItemTopLeftPosotion;
        int mRowCount = 0;
        int mColumnCount = 0;
        for (int i = 0; i < BetBaseList.Count; i++)
        {
            long mAmount = BetBaseList[i];
            // A stake without a limit entry gets Int64.MaxValue.
            long mAmountLimit = Int64.MaxValue;
            if (i < BetBaseLimitList.Count)
            {
                mAmountLimit = BetBaseLimitList[i];
            }
            GameObject mItemBetGo = GameObject.Instantiate(ItemGo);
            // SetParent with false keeps the prefab's local values, so the position set next is
            // relative to the content.
            mItemBetGo.transform.SetParent(ContentRectTransform, false);
            mItemBetGo.transform.localPosition = mPosition;
            BetBaseItemBe mItemBetBe = mItemBetGo.GetComponent<BetBaseItemBe>();
            mItemBetBe.Intial(i, mAmount, mAmountLimit);

            BetBaseItemBeList.Add(mItemBetBe);

            mColumnCount++;
            // Three items per row: after the third the row advances; for example, items 0, 1 and 2
            // sit at x -250, 0 and 250, and item 3 at (-250, -195).
            if (mColumnCount > 2)
            {
                mColumnCount = 0;
                mRowCount++;
                mPosition += new Vector2(0f, -ItemHeight);
                mPosition.x = ItemTopLeftPosotion.x;
            }
            else
            {
                mPosition += new Vector2(ItemWidth, 0f);
            }
        }
        // Height counts every row, a partly filled last one too; for example, 7 items give 3 rows.
        ContentRectTransform.sizeDelta = new Vector2(ItemWidth * 4f, (mColumnCount > 0 ? mRowCount + 1 : mRowCount) * ItemHeight);
    }

    //刷新.
    public void Refresh()
    {
        if (BetBaseItemBeList == null || BetBaseItemBeList.Count <= 0)
        {
            return;
        }
        // Only the enabled state is re-evaluated; items are not rebuilt, so changed config needs
        // Intial.
        for (int i = 0; i < BetBaseItemBeList.Count; i++)
        {
            BetBaseItemBe mItemBe = BetBaseItemBeList[i];
            mItemBe.Reset();
        }
    }

    //获取一个默认的BetBase.
    public static int GetBetBaseFirst()
    {
        // Defaults to 1 when no stake parses. Unlike Intial it parses as Int32, so a stake outside
        // Int32 range is skipped here and the next one is taken as first.
        int mAmount = 1;
        List<int> mBetBaseList = new List<int>();
        string[] mBetBase = ConfigSettingModel.Instance.Common.BetBase.Split(new char[] { ',' });

        if (mBetBase != null && mBetBase.Length > 0)
        {
            for (int i = 0; i < mBetBase.Length; i++)
            {
                int mValue = 0;
                try
                {
                    mValue = Convert.ToInt32(mBetBase[i]);
                    mBetBaseList.Add(mValue);
                }
                catch (Exception e)
                {
                    string message = e.Message.ToString();
                }
            }
        }
        if (mBetBaseList.Count > 0)
        {
            mAmount = mBetBaseList[0];
        }
        return mAmount;
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
