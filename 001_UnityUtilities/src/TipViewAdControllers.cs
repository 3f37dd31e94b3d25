/*
 * Same popup pattern as TipNoChipsControllers, with a label showing the full-ad bonus from the
 * config. ViewAd closes the popup, sets the native-ad bonus flag, asks the Facebook native ad
 * manager to show an ad, and opens the TipNativeAd scene.
 */
#region Namespaces

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
#endregion

public class TipViewAdControllers : BaseSceneController
{


    #region Variables
    public Text TipAmountTex;
    public static bool IsVungleViewed = false;

    /// <summary>
    /// Static, so an opener can set it before showing the popup; zero means the panel starts at its
    /// local origin.
    /// </summary>
    public static Vector3 IntialPosition;

    public GameObject bgGo;
    #endregion

    #region UnityFunctions


    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }


    #endregion

    #region Functions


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

    public override void OnFocus()
    {
        base.OnFocus();

    }

    public void Intial()
    {
        // With a FullAdBonus of 200, the label reads "x 200".
        TipAmountTex.text = "x " + ConfigSettingModel.Instance.Common.FullAdBonus;
    }
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();

        Close();
    }

    public void ViewEffect()
    {
        // Stops tweens from an earlier view; a nonzero start position is in world space and slides
        // back to local zero.
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1, 0.4f); ;
        if (IntialPosition != Vector3.zero)
            bgGo.transform.position = IntialPosition;

        else
            bgGo.transform.localPosition = Vector3.zero;
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }

    public void ViewAd()
    {
        // Goes through the back-key path, which ends in Close.
        OnBackKeyPressed();
        // Set before the navigation below, so it is already true when TipNativeAd opens.
        TipNativeAdControllers.IsNativeAdBonus = true;
   
 FacebookNativeAdManager.Instance.ShowNativeAd();
 MainController.Instance.NavigateTo("TipNativeAd",true);


    }





    protected override void Update()
    {
        base.Update();

    }

    #endregion

}
