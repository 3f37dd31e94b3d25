using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
/// <summary>
///  setting controller.
/// </summary>
public class SettingControllers : BaseSceneController
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static SettingControllers Instance;
    /// <summary>
    /// The content rect transform.
    /// </summary>
    public RectTransform ContentRectTransform;
    /// <summary>
    /// The setting item be list.
    /// </summary>
    public List<SettingItemBe> SettingItemBeList;
    /// <summary>
    /// The language change go.
    /// </summary>
    public GameObject LanguageChangeGo;
    /// <summary>
    /// The language.
    /// </summary>
    public Image LanguageIma;
    /// <summary>
    /// The intial position.
    /// </summary>
    public static Vector3 IntialPosition;
    /// <summary>
    /// The background go.
    /// </summary>
    public GameObject bgGo;
    /// <summary>
    /// The version tex.
    /// </summary>
    public Text VersionTex;
    /// <summary>
    /// Awakes this instance.
    /// </summary>
    protected override void Awake()
    {
        Instance = this;
        base.Awake();
    }
    /// <summary>
    /// Starts this instance.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        LanguageRefresh();
    }
    /// <summary>
    /// Called on view.
    /// </summary>
    public override void OnView()
    {
        base.OnView();
        // Each item is re-initialised on every open. The Privacy entry is hidden afterwards, so it
        // stays hidden whatever Intial does.
        for (int i = 0; i < SettingItemBeList.Count; i++)
        {
            SettingItemBeList[i].Intial();
            if (SettingItemBeList[i].Type == "Privacy")
            {
                SettingItemBeList[i].gameObject.SetActive(false);
            }
        }
        // The language picker always starts collapsed when the panel opens.
        LanguageChangeGo.gameObject.SetActive(false);
        ViewEffect();
    }
    /// <summary>
    /// Called on focus.
    /// </summary>
    public override void OnFocus()
    {
        base.OnFocus();
    }
    /// <summary>
    /// Raises the back key pressed event.
    /// </summary>
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }
    /// <summary>
    /// Raises the language change click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnLanguageChangeClick(GameObject btnGo)
    {
        if (!LanguageChangeGo.activeSelf)
        {
            LanguageChangeGo.gameObject.SetActive(true);
        }
        else
        {
            LanguageChangeGo.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Raises the mail button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnMailBtnClick(GameObject btnGo)
    {
        string subject = string.Format("{0} - {1}", "Video Poker Trainer", Language.LanguageService.Instance.GetFromFile("Common", "Support", "Support"));
        // Nine leading newlines leave space for the user's message above the info block. The
        // device line joins OS, device type, model and DataID with dashes, using format indices 6
        // to 9.
        string body = string.Format("\n\n\n\n\n\n\n\n\n------{0}-------\n{1} : {2} \n{3} : {4} \n{5} : {6}-{7}-{8}-{9}\n{10} : {11} \n{12} : {13} \n"
            , Language.LanguageService.Instance.GetFromFile("Common", "SupportTitle", "PLEASE DO NOT DELETE THE FOLLOWING")
            , Language.LanguageService.Instance.GetFromFile("Common", "Version", "Version")
            , "1.0.0"
            , Language.LanguageService.Instance.GetFromFile("Common", "DataId", "Data ID")
            , UserModel.Instance.DataID
            , Language.LanguageService.Instance.GetFromFile("Common", "Phone", "Phone")
            , SystemInfo.operatingSystem, SystemInfo.deviceType, SystemInfo.deviceModel, UserModel.Instance.DataID
            , Language.LanguageService.Instance.GetFromFile("Common", "Region", "Region")
            , UserModel.Instance.Country
            , Language.LanguageService.Instance.GetFromFile("Common", "Language", "Language")
            , Application.systemLanguage.ToString());
        // ContactUs escapes subject and body, e.g. "Video Poker Trainer" becomes
        // "Video%20Poker%20Trainer".
        UnityUtilities.Android.AndroidPackageManager.ContactUs("support@pokertrainer.example", subject, body);
    }
    /// <summary>
    /// Raises the privacy button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnPrivacyBtnClick(GameObject btnGo)
    {
        Application.OpenURL("http://wps.partner.example/privacy.html");
    }
    /// <summary>
    /// Raises the rate button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnRateBtnClick(GameObject btnGo)
    {
        // Settings closes before Rate opens. The reset gives Rate no stored start position.
        Close();
        RateControllers.IntialPosition = Vector3.zero;
        MainController.Instance.NavigateTo("Rate", true);
    }
    /// <summary>
    /// Raises the more button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnMoreBtnClick(GameObject btnGo)
    {
        Application.OpenURL("http://www.studio.example/moregames/index.html");
    }
    /// <summary>
    /// Views the effect.
    /// </summary>
    public void ViewEffect()
    {
        // Settings always opens centred and only scales; any stored start position is cleared.
        IntialPosition = Vector3.zero;
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        // OutBack overshoots slightly before settling at 1. SetUpdate(true) makes DOTween ignore
        // Time.timeScale, so the animation still plays while the game is paused.
        bgGo.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }
    /// <summary>
    /// Raises the language click event.
    /// </summary>
    /// <param name="LanguageIndex">Language index.</param>
    public void OnLanguageClick(int LanguageIndex)
    {
        // Only 0, 1 and 2 are handled. Any other index leaves the language unchanged but still
        // saves it, reloads content and refreshes the icon.
        if (LanguageIndex == 0)
        {
            CurrentLanguage.Language = "Default";
        }
        else if (LanguageIndex == 1)
        {
            CurrentLanguage.Language = "ChineseSimplified";
        }
        if (LanguageIndex == 2)
        {
            CurrentLanguage.Language = "ChineseTraditional";
        }
        // The choice is persisted to the user model first, then the content reloads.
        // LanguageRefresh runs last because the Chinese branches read the service's current
        // Language.Name.
        UserModel.Instance.Language = CurrentLanguage.Language;
        Language.LanguageService.Instance.LoadContent();
        LanguageChangeGo.SetActive(false);
        LanguageRefresh();
    }
    /// <summary>
    /// Languages the refresh.
    /// </summary>
    public void LanguageRefresh()
    {
        // Both Chinese options load the sprite named after the service's language from
        // Resources/Localization. Every other value, including "Default", shows the English icon.
        // A missing resource leaves the sprite null.
        if (CurrentLanguage.Language == "ChineseSimplified")
        {
            LanguageIma.sprite = Resources.Load<Sprite>("Localization/" + Language.LanguageService.Instance.Language.Name);
        }
        else if (CurrentLanguage.Language == "ChineseTraditional")
        {
            LanguageIma.sprite = Resources.Load<Sprite>("Localization/" + Language.LanguageService.Instance.Language.Name);
        }
        else
        {
            LanguageIma.sprite = Resources.Load<Sprite>("Localization/English");
        }
    }
    /// <summary>
    /// Versions the refresh.
    /// </summary>
    public void VersionRefresh()
    {
        VersionTex.text = Application.version;
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }
}
