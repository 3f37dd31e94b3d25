/*
 * Lays out the draw options from EVManagerBe.DrawEVList in a fixed pool of EVItemBe rows, one
 * option per row, spaced 200 units apart starting at a top offset of -100. It then sizes the
 * scroll content to the rows filled. No rows are created here, so options beyond the pool's size
 * are not shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EVItemManageBe : MonoBehaviour
{
    //EV管理Be
    public static EVItemManageBe Instance = null;

    //滑动内容
    public ScrollRect ScrollRect;
    //内容框图
    public RectTransform ContentRectTransform;
    public GameObject ItemGo;
    //赢取列表
    public List<EVItemBe> EVItemBeList = new List<EVItemBe>();

    //当前位置
    private Vector2 curPosotion;
    //物体顶偏移
    private Vector2 ItemTopPosotion = new Vector2(0f, -100f);

    private float ItemWidth = 1280f;
    private float ItemHeight = 200f;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Intial()
    {
        //内容物大小
        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);
        //开始位置
        curPosotion = ItemTopPosotion;

        //进行初始化
        if (EVManagerBe.DrawEVList == null || EVManagerBe.DrawEVList.Count <= 0)
        {
            // With no options, the content keeps the one-row, zero-width size set above, and the
            // rows keep their previous data.
            return;
        }
        for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
        {
            if (i >= EVItemBeList.Count)
            {
                break;
            }

            EVItemBeList[i].Intial(i, EVManagerBe.DrawEVList[i]);
            // Rows are repositioned on every call. With 8 options and a pool of 5, rows land at y
            // = -100 to -900 and the content is 1280 by 1000.
            EVItemBeList[i].transform.localPosition = curPosotion;

            //增加位置
            curPosotion += new Vector2(0f, -ItemHeight);
        }

        //重设内容大小
        ContentRectTransform.sizeDelta = new Vector2(ItemWidth, Mathf.Min(EVManagerBe.DrawEVList.Count, EVItemBeList.Count) * ItemHeight);
        //重设内容位置
        ContentRectTransform.localPosition = Vector3.zero;
    }

    private void Update()
    {
    }
}
