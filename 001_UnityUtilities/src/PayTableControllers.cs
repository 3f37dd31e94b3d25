/*
 * Shows the pay table panel for the mode held in the static CurMode1. Each time the panel is
 * viewed, Intial hides every ModePayTableBe in ModePayTableBeList, re-shows the one whose Id
 * matches, and initializes it. ViewEffect then plays the opening animation, and the back key
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityUtilities;
using DG.Tweening;

public class PayTableControllers : BaseSceneController
{
    public static Mode CurMode1;
    public static Mode CurMode2;
    public static Mode CurMode3;
    public static Mode CurMode4;
    public static Mode CurMode5;
    public List<ModePayTableBe> ModePayTableBeList;
    private ModePayTableBe curModePayTableBe;
    public static Vector3 IntialPosition = Vector3.zero;
    public GameObject bgGo;
    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }
    #endregion
    #region Operation
    public override void OnView()
    {
        base.OnView();
        Intial();
        ViewEffect();

        if (GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen", this.name);
        }
    }

    public override void OnFocus()
    {
        base.OnFocus();
    }

    public void Intial()
    {
        // An empty or unassigned list returns before anything is hidden, so any tables already
        // active stay as they were.
        if (ModePayTableBeList == null || ModePayTableBeList.Count <= 0) return;
        curModePayTableBe = null;
        for (int i = 0; i < ModePayTableBeList.Count; i++)
        {
            ModePayTableBe _item = ModePayTableBeList[i];
            // Every item is hidden, the match included. If two items share the Id, the later one
            // in the list is the one kept.
            if (_item.Id == CurMode1.Id)
            {
                curModePayTableBe = _item;
            }
            _item.gameObject.SetActive(false);
        }

        // If no Id matched, no table is shown.
        if (curModePayTableBe != null)
        {
            curModePayTableBe.gameObject.SetActive(true);
            curModePayTableBe.Intial();
        }
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }

    public void ViewEffect()
    {
        // Running tweens on bgGo are killed first so an earlier open animation cannot keep driving
        // scale or position against this one.
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);

        // Vector3.zero means no start point was set. With a non-zero IntialPosition the panel
        // starts at that world point and slides to its local origin in 0.2 seconds; otherwise it
        // starts at the origin and the slide moves nothing.
        if (PayTableControllers.IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = PayTableControllers.IntialPosition;
        }
        else
        {
            bgGo.transform.localPosition = Vector3.zero;
        }
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);

    }
    #endregion
    #region Data


    #endregion
    #region Update

    protected override void Update()
    {
        base.Update();
    }
    #endregion
}
