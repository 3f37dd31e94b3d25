/*
 * Shows one draw option: the dealt hand, with the cards listed in the option's DrawIndex shown as
 * card backs, and the option's expected value as a percentage. View passes the stored index and
 * data on to PlayFrontBe, so Intial must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EVItemBe : MonoBehaviour
{
    //当前EV序列号
    private int Index = 0;
    //当前EV数据
    public DrawEV CurDrawEV;
    //使用的卡片
    public List<Image> CardImaList;
    //EV值
    public Text EVValueTex;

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
        // AwardEV is a fraction shown with two decimals, so 0.1234 appears as 12.34%.
        Index = inIndex;
        CurDrawEV = inDrawEV;

        //卡片
        for (int i = 0; i < GamePlayBaseControllers.InstanceBase.CardDeal.Count; i++)
        {
            // CardImaList is indexed by the same position as the dealt cards, so it needs at least
            // as many images as there are dealt cards.
            if (!CurDrawEV.DrawIndex.Contains(i))
            {
                CardImaList[i].sprite = GamePlayBaseControllers.InstanceBase.CardSpriteGet(GamePlayBaseControllers.InstanceBase.CardDeal[i].Card);
            }
            else
            {
                CardImaList[i].sprite = GamePlayBaseControllers.InstanceBase.CurCardResourceBe.CardBg;
            }
        }

        //EV值
        EVValueTex.text = (CurDrawEV.AwardEV * 100f).ToString("F2") + "%";
    }

    /// <summary>
    /// 查看当前EV牌型
    /// </summary>
    public void View()
    {
        PlayFrontBe.Instance.EVAwardShow(Index, CurDrawEV);
    }

    private void Update()
    {
    }
}
