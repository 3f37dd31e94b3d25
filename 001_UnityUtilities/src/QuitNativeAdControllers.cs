using UnityEngine;
using DG.Tweening;
using System;

/// <summary>
/// Quit native ad controllers.
/// </summary>
public class QuitNativeAdControllers : BaseSceneController
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static QuitNativeAdControllers Instance;
    /// <summary>
    /// The current facebook native ad1 quit.
    /// </summary>
    public FacebookNativeAd1Quit CurFacebookNativeAd1Quit;
    /// <summary>
    ///  intial position.
    /// </summary>
    public static Vector3 IntialPosition;
    /// <summary>
    /// The background go.
    /// </summary>
    public GameObject bgGo;
    /// <summary>
    /// Awakes this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Here Instance is assigned after base.Awake, so the base class cannot see it during its
        // own setup.
        Instance = this;
    }
    /// <summary>
    /// Starts this instance.
    /// </summary>
    protected override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// Called on view.
    /// </summary>
    public override void OnView()
    {
        base.OnView();
        Intial();
        ViewEffect();
        if (GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen", name);
        }
    }
    /// <summary>
    /// Called on focus.
    /// </summary>
    public override void OnFocus()
    {
        base.OnFocus();
    }
    /// <summary>
    /// Intials this instance.
    /// </summary>
    public void Intial()
    {
        // Random.Range(0, 100) gives 0..99, and <= 50 matches 51 of those values. So a loaded
        // native ad is shown about 51% of the time, otherwise the default content.
        if (FacebookNativeAdManager.Instance.IsNativeAdQuitNextLoad && FacebookNativeAdManager.Instance.NativeAdQuitNext != null && UnityEngine.Random.Range(0, 100) <= 50)
        {
            FacebookNativeAdManager.Instance.ShowNativeAdQuit();
            CurFacebookNativeAd1Quit.IntialLoad();
        }
        else
        {
            CurFacebookNativeAd1Quit.IntialLoadDefault();
        }
    }
    /// <summary>
    /// Raises the back key pressed event.
    /// </summary>
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
        // The native ad is disposed on every close path, including exit, because OnExitBtnClick
        // goes through here.
        FacebookNativeAd1Quit.CurNativeAdDispose();
    }
    /// <summary>
    /// Raises the exit button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnExitBtnClick(GameObject btnGo)
    {
        // Close and dispose the ad, save, then quit. Quit is last because nothing after it is
        // guaranteed to run.
        OnBackKeyPressed();
        MainController.Instance.DataSave();
        Application.Quit();
    }
    /// <summary>
    /// Views the effect.
    /// </summary>
    public void ViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);
        // A zero IntialPosition means start centred. Otherwise the dialog starts from that world
        // position and moves back to the local origin.
        if (IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = IntialPosition;
        }
        else
        {
            bgGo.transform.localPosition = Vector3.zero;
        }
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        // While this dialog updates and the interstitial object is active, its delay is forced to
        // 0 every frame.
        if (FacebookInterstitialAd.Instance != null && FacebookInterstitialAd.Instance.gameObject.activeSelf)
        {
            FacebookInterstitialAd.Instance.AdShowDelay = 0;
        }
    }
}
