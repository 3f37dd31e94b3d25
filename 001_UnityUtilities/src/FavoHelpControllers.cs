/*
 * Pages through a list of help panels, showing one at a time. OnView starts again at the first
 * page. The left and right button handlers step CurIndex and then call Refresh, which clamps the
 * index, swaps which panel is visible and hides either arrow at its end of the list. The back key
 * closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

//攻略手册-聚缘堂面板的控制器
public class FavoHelpControllers : BaseSceneController {
    public List<RectTransform> HelpRectTransformList;
    public RectTransform CurHelpRectTransform;
    public int CurIndex;

    public RectTransform LeftBtnRectTransform;
    public RectTransform RightBtnRectTransform;

    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Start()
    {
        base.Start();
    }
    public override void OnView()
    {
        base.OnView();
        CurIndex = 0;
        Refresh();
        ViewEffect();
    }
    public override void OnFocus()
    {
        base.OnFocus();
    }
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }
    public void Intial()
    {
    }
    public void Refresh()
    {
        // Clamps CurIndex into 0..Count-1: with 3 pages, 3 becomes 2 and -1 becomes 0.
        if (CurIndex < 0)
        {
            CurIndex = 0;
        }
        if (CurIndex > HelpRectTransformList.Count - 1)
        {
            CurIndex = HelpRectTransformList.Count - 1;
        }
        // The previous panel is hidden before the new one is taken from the list, so
        // CurHelpRectTransform must already be set before the first Refresh.
        CurHelpRectTransform.gameObject.SetActive(false);
        CurHelpRectTransform = HelpRectTransformList[CurIndex];
        CurHelpRectTransform.gameObject.SetActive(true);
        // The activeSelf checks skip SetActive calls when the arrow is already in the wanted
        // state.
        if (CurIndex <= 0)
        {
            if (LeftBtnRectTransform.gameObject.activeSelf)
            {
                LeftBtnRectTransform.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!LeftBtnRectTransform.gameObject.activeSelf)
            {
                LeftBtnRectTransform.gameObject.SetActive(true);
            }

        }
        // With 3 pages the right arrow hides at index 2.
        if(CurIndex >= HelpRectTransformList.Count - 1)
        {
            if (RightBtnRectTransform.gameObject.activeSelf)
            {
                RightBtnRectTransform.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!RightBtnRectTransform.gameObject.activeSelf)
            {
                RightBtnRectTransform.gameObject.SetActive(true);
            }
        }
    }
    public void ViewEffect()
    {
    }
    public void OnLeftBtnClick(GameObject btnGo)
    {
        // The index may briefly leave the range, and Refresh pulls it back.
        CurIndex--;
        Refresh();
    }
    public void OnRightBtnClick(GameObject btnGo)
    {
        CurIndex++;
        Refresh();
    }
    protected override void Update()
    {
        base.Update();
    }
}
