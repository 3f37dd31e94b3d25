/*
 * Shows a one-time offer popup. When viewed, it loads the current offer and the player's record of
 * it into shared static fields, fills three labels, and scales and slides the background panel in.
 * Closing plays the reverse tween and calls Close only when that tween completes. Buy closes the
 * popup, saves the offer key and starts an in-app purchase for the product taken from
 * MainController.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;
using DG.Tweening;
public class StoreFirstControllers : BaseSceneController
{
    /// <summary>
    /// Static cache shared with IsFirstItemAvailable, which can be called without an instance; both
    /// fields are reloaded together whenever either is null.
    /// </summary>
    public static FirstItem CurFirstItem;
    public static StoreItemSpecial CurStoreItemFirst;
    public static UnityUtilities.Models.MarketProduct CurMarketProduct;
    public ScaleEffectBe CurScaleEffectBe;
    public ScaleContinueEffectBe CurScaleContinueEffectBe;
    public Text OffTex;
    public Text AmountTex;
    public Text PriceTex;
    protected override void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }


    public override void OnView()
    {
        base.OnView();
        Intial();
        ViewEffect();
        CurScaleEffectBe.StartEffect();
        CurScaleContinueEffectBe.HintStart();
        if (GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen", this.name);
        }
    }
    public void Intial()
    {
        if (CurFirstItem == null || CurStoreItemFirst == null)
        {
            CurFirstItem = OfferConfigModel.FirstItemGet();
            CurStoreItemFirst = UserModel.Instance.StoreItemFirstGet(CurFirstItem.Key);
        }
        // Read again on every view, unlike the cached offer, so Buy uses the product
        // MainController held at the latest OnView.
        CurMarketProduct = MainController.Instance.MarketProductSpecial;

        OffTex.text = "70";
        AmountTex.text = "100000";
        PriceTex.text = "$4.99";
        try
        {
            PriceTex.text = "$4.99";
        }
        catch (System.Exception _Exception)
        {
            UnityUtilities.Debugger.Debug(_Exception.Message.ToString());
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

    /// <summary>
    /// Screen position the panel flies from and back to; Vector3.zero means none, so the panel only
    /// scales at its local origin.
    /// </summary>
    public static Vector3 IntialPosition;
    public GameObject bgGo;
    public void ViewEffect()
    {
        // Kills running tweens without completing them, so reopening during the close tween keeps
        // its OnComplete from closing the new view.
        bgGo.transform.DOKill(false);
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);
        if (IntialPosition != Vector3.zero)
            bgGo.transform.position = IntialPosition;
        else
            bgGo.transform.localPosition = Vector3.zero;
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f, false);
    }
    public void UnViewEffect()
    {
        bgGo.transform.DOKill(false);
        bgGo.transform.DOScale(0f, 0.2f);
        if (IntialPosition != Vector3.zero)
            bgGo.transform.DOMove(IntialPosition, 0.2f, false).OnComplete(UnViewEffectComplete);
        else
            bgGo.transform.DOLocalMove(Vector3.zero, 0.2f, false).OnComplete(UnViewEffectComplete);
    }
    public void UnViewEffectComplete()
    {
        Close();
    }

    /// <summary>
    /// True only when the player has no record of the offer or a count of zero or less, and
    /// TimeManager's current time lies between BeginTime and EndTime inclusive; a malformed time
    /// string makes Convert.ToDateTime throw.
    /// </summary>
    public static bool IsFirstItemAvailable()
    {
        bool _bCondition = false;
        if (CurFirstItem == null || CurStoreItemFirst == null)
        {
            CurFirstItem = OfferConfigModel.FirstItemGet();
            CurStoreItemFirst = UserModel.Instance.StoreItemFirstGet(CurFirstItem.Key);
        }
        if (CurStoreItemFirst == null || CurStoreItemFirst.Count <= 0)
        {
            if (System.Convert.ToDateTime(CurFirstItem.BeginTime) <= TimeManager.Instance.Now() && System.Convert.ToDateTime(CurFirstItem.EndTime) >= TimeManager.Instance.Now())
            {
                _bCondition = true;
            }
        }
        return _bCondition;
    }
    public void Buy()
    {
        // Starts the close tween first; the key is saved before Purchase is called.
        OnBackKeyPressed();
        UserModel.Instance.ItemFirstKey = CurFirstItem.Key;
        MainController.Instance.DataSave();
        UnityUtilities.IAPManager.Instance.Purchase(CurMarketProduct.Id, string.Empty);
    }

    protected override void Update()
    {
        base.Update();

    }
}
