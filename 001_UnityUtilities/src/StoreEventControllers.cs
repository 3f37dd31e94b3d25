/*
 * Shows a limited-time offer with a live countdown. OnView loads the current offer and its store
 * item into static fields, fills the labels and plays the opening effects. After that, Update
 * calls BuyEnableDetect every frame; it refreshes the six countdown digits and enables buying only
 * while the offer window is open. When the window closes, or on back key or purchase, UnViewEffect
 * shrinks the panel, and Close runs only once that tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;
using System;
using DG.Tweening;

public class StoreEventControllers : BaseSceneController
{
    public static LimitItem CurLimitItem;
    public static StoreItem CurStoreItem;
    public static StoreItemSpecial CurStoreItemSpecial;
    public ScaleEffectBe CurScaleEffectBe;
    public ScaleContinueEffectBe CurScaleContinueEffectBe;

    public Text H1Tex;
    public Text H2Tex;
    public Text M1Tex;
    public Text M2Tex;
    public Text S1Tex;
    public Text S2Tex;
    public Text BonusTex;
    public Text AmountTex;
    public Text AmountExtraTex;
    public Text PriceTex;
    public Button BuyBtn;
    public static Vector3 IntialPosition = Vector3.zero;
    public GameObject bgGo;

    /// <summary>
    /// Set while the closing tween runs and cleared by ViewEffect, so the per-frame check does not
    /// restart the close animation.
    /// </summary>
    private bool IsUnViewEffect  = false;
    private TimeSpan TimeSpanLeft;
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
        CurScaleEffectBe.StartEffect();
        CurScaleContinueEffectBe.HintStart();
        
        if(GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen",this.name);
        }
    }

    public void Intial()
    {
        CurLimitItem = OfferConfigModel.LimitItemGet();
        // The store item is looked up by the offer's ProductID, so amount and price come from the
        // store item while the bonus comes from the offer.
        CurStoreItem =ConfigSettingModel.StoreItemById(CurLimitItem.ProductID);
        
        // Digits start at zero until the next BuyEnableDetect call writes the real time left.
        H1Tex.text = "0";
        H2Tex.text = "0";
        M1Tex.text = "0";
        M2Tex.text = "0";
        S1Tex.text = "0";
        S2Tex.text = "0";
        BonusTex.text = CurLimitItem.BonusPercent.ToString("N0");
        AmountTex.text = CurStoreItem.Amount.ToString("N0");
        // The 100f forces float division: an amount of 1000 with a bonus of 20 gives 1000 × 0.2 =
        // 200, shown as "200".
        AmountExtraTex.text = (CurStoreItem.Amount * (CurLimitItem.BonusPercent /100f)).ToString("N0");
        // If building the real price throws, this preset text stays and the exception message is
        // logged.
        PriceTex.text = "$4.49";
        try
        {
            PriceTex.text = "$" + CurStoreItem.Price.ToString();
        }
        catch(Exception ex)
        {
            Debugger.Debug(ex.Message.ToString () );
        }
    }

    public override void OnFocus()
    {
        base.OnFocus();
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        UnViewEffect();
    }

    public  void ViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.2f);

        if (StoreEventControllers.IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = StoreEventControllers.IntialPosition;
        }
        else
        {
            bgGo.transform.localPosition = Vector3.zero;
        }
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);

        IsUnViewEffect = false;
    }

    public void UnViewEffect()
    {
        bgGo.transform.DOKill();
        // Reverse of ViewEffect: the panel shrinks and moves to IntialPosition, or to its local
        // origin when none is set. Only the move tween carries the callback that closes the panel.
        bgGo.transform.DOScale(0f, 0.2f);
        if (StoreEventControllers.IntialPosition != Vector3.zero)
        {
            bgGo.transform.DOMove(StoreEventControllers.IntialPosition, 0.2f).OnComplete(UnViewEffectComplete);
        }
        else
        {
            bgGo.transform.DOLocalMove(Vector3.zero, 0.2f).OnComplete(UnViewEffectComplete);
        }
        IsUnViewEffect = true;
    }

    public void UnViewEffectComplete()
    {
        Close();
    }

    /// <summary>
    /// 监测购买是否可以点击
    /// </summary>
    public void BuyEnableDetect()
    {
        // Without this guard, each frame would call OnBackKeyPressed again, and the DOKill in
        // UnViewEffect would restart the close tween before it finished, so Close would never run.
        if (IsUnViewEffect)
        {
            return;
        }

        if (CurStoreItem == null)
        {
            BuyBtn.interactable = false;
            return;
        }
        // Begin and end are parsed with Convert.ToDateTime and compared with TimeManager's clock;
        // both ends of the window are inclusive.
        if (!(Convert.ToDateTime(CurLimitItem.BeginTime) <= TimeManager.Instance.Now () && Convert.ToDateTime(CurLimitItem.EndTime) >= TimeManager.Instance.Now ()))
        {
            BuyBtn.interactable = false;
            BuyBtn.GetComponent<Button_Press>().IsEnable = false;
            BuyBtn.GetComponent<Button_Release>().IsEnable = false;
            OnBackKeyPressed();
            //移除限时优惠图标
            if (HomeControllers.Instance != null)
            {
                HomeControllers.Instance.StoreItemSpecialDetect(false,true);
            }
            return;
        }
        CurStoreItemSpecial = UserModel.Instance.StoreItemSpecialGet(CurLimitItem.Key);
        // Once the user has bought this offer BuyCount times, the check stops here and leaves the
        // digits and button as they were.
        if (CurStoreItemSpecial != null && CurStoreItemSpecial.Count >= CurLimitItem.BuyCount)
        {
            return;
        }

        // A negative remainder is clamped to zero so the digits read 00:00:00.
        TimeSpanLeft = Convert.ToDateTime(CurLimitItem.EndTime) - TimeManager.Instance.Now();
        if (TimeSpanLeft.TotalMilliseconds <= 0)
        {
            TimeSpanLeft = TimeSpan.FromMilliseconds(0);
        }
        // Hours, Minutes and Seconds are components, so whole days are not shown. For example, 13
        // h 5 min 7 s left shows "1","3", "0","5", "0","7".
        if (TimeSpanLeft.Hours >= 10)
        {
            H1Tex.text = (TimeSpanLeft.Hours / 10).ToString();
            H2Tex.text = (TimeSpanLeft.Hours % 10).ToString();
        }
        else
        {
            H1Tex.text = "0";
            H2Tex.text = TimeSpanLeft.Hours.ToString();
        }
        if (TimeSpanLeft.Minutes >= 10)
        {
            M1Tex.text = (TimeSpanLeft.Minutes / 10).ToString();
            M2Tex.text = (TimeSpanLeft.Minutes % 10).ToString();
        }
        else
        {
            M1Tex.text = "0";
            M2Tex.text = TimeSpanLeft.Minutes.ToString();
        }
        if (TimeSpanLeft.Seconds >= 10)
        {
            S1Tex.text = (TimeSpanLeft.Seconds / 10).ToString();
            S2Tex.text = (TimeSpanLeft.Seconds % 10).ToString();
        }
        else
        {
            S1Tex.text = "0";
            S2Tex.text = TimeSpanLeft.Seconds.ToString();
        }
        if (TimeSpanLeft.TotalMilliseconds > 0)
        {
            BuyBtn.interactable = true;
            BuyBtn.GetComponent<Button_Press>().IsEnable = true;
            BuyBtn.GetComponent<Button_Release>().IsEnable = true;
        }
        else
        {
            BuyBtn.interactable = false;
            BuyBtn.GetComponent<Button_Press>().IsEnable = false;
            BuyBtn.GetComponent<Button_Release>().IsEnable = false;
            OnBackKeyPressed();
            //移除限时优惠图标
            if (HomeControllers.Instance != null)
            {
                HomeControllers.Instance.StoreItemSpecialDetect(false, true);
            }
        }
    }

    public void Buy()
    {
        // Closing starts first, and the offer key and bonus are saved before the purchase is
        // requested for the store item's Id.
        OnBackKeyPressed();
        UserModel.Instance.ItemSpecialKey = CurLimitItem.Key;
        UserModel.Instance.ItemSpecialBonusPercent = CurLimitItem.BonusPercent;
        MainController.Instance.DataSave();
        IAPManager.Instance.Purchase(CurStoreItem.Id, string.Empty);
    }

    #endregion

    #region Update

    protected override void Update()
    {
        base.Update();
        BuyEnableDetect();
    }
    #endregion
}
