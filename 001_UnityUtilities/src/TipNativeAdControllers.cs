/*
 * Popup that loads a native ad when viewed and grows its panel in from IntialPosition. Back closes
 * it, then either credits the full-ad chip bonus and opens TipGetChips, or, if the balloon was
 * shown before and a balloon bonus is pending, hands off to the home screen's balloon reward. The
 * native ad is disposed after either branch. While open, Update holds the interstitial ad's show
 * delay at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;
using UnityUtilities;
using DG.Tweening;

public class TipNativeAdControllers : BaseSceneController
{
    /// <summary>
    /// When true, closing grants the ad bonus and the balloon branch is skipped.
    /// </summary>
    public static bool IsNativeAdBonus = false;
    public FacebookNativeAd CurFacebookNativeAd;
    public static bool IsNativeAdBallonShowEver;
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
        CurFacebookNativeAd.IntialLoad();
    }
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
        if (IsNativeAdBonus)
        {
            // The chips are credited here, and the same FullAdBonus is passed through TipGetChips'
            // static fields, which must all be set before NavigateTo opens that screen.
            UserModel.Instance.Chip += ConfigSettingModel.Instance.Common.FullAdBonus;
            TipGetChipsControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "FreeReward", "Free Reward");
            TipGetChipsControllers.Content = LanguageService.Instance.GetFromFile("Common", "Yougotthisreward", "Congratulations! You got this reward:");
            TipGetChipsControllers.CurChipsGet = ConfigSettingModel.Instance.Common.FullAdBonus;
            TipGetChipsControllers.IntialPosition = Vector3.zero;
            TipGetChipsControllers.CurParticlesChipAdCollect = HomeControllers.Instance.CurParticlesChipAdCollect;
            MainController.Instance.NavigateTo("TipGetChips", true);
        }
        else if (IsNativeAdBallonShowEver && UserModel.Instance.ChipBonusBalloonAmount > 0)
        {
            HomeControllers.Instance.OnBallonBonusGet();
        }

        // Runs whether or not a reward branch was taken.
        FacebookNativeAd.CurNativeAdDispose();
    }
    public GameObject bgGo;
    public static Vector3 IntialPosition;
    public void ViewEffect()
    {
        bgGo.transform.DOKill(false);
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);
        if (IntialPosition != Vector3.zero)
            bgGo.transform.position = IntialPosition;
        else
            bgGo.transform.localPosition = Vector3.zero;
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f, false);
    }
    public void ViewAd()
    {

    }
    protected override void Update()
    {
        base.Update();
        // Runs every frame this popup updates, so the interstitial's show delay is reset to zero
        // on each frame.
        if (FacebookInterstitialAd.Instance != null && FacebookInterstitialAd.Instance.gameObject.activeSelf)
        {
            FacebookInterstitialAd.Instance.AdShowDelay = 0;
        }
    }
}
