/*
 * Runs the rating prompt. Each of its three buttons closes the panel and sets
 * UserModel.Instance.IsRated. The positive button then opens the store page, the negative one
 * opens a support e-mail filled with app and device details, and the third does nothing more.
 * Opening uses the same grow-and-slide animation as the other panels, starting from the static
 * IntialPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;
using DG.Tweening;
using Language;

public class RateControllers : BaseSceneController
{
	public Text Tip;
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

    public void OnGreatBtnClick(GameObject btnGo)
    {
        Close();

        // The flag is only ever set to true here, never cleared, so any of the three answers
        // counts as rated.
        if (!UserModel.Instance.IsRated)
        {
            UserModel.Instance.IsRated = true;
        }

        // The details link is built around the id with string.Format and handed to
        // Application.OpenURL.
        string _url = string.Format("market://details?id={0}", "YOUR_APP_ID");
        Application.OpenURL(_url);
    }

    public void OnWorseBtnClick(GameObject btnGo)
    {
        Close();

        if (!UserModel.Instance.IsRated)
        {
            UserModel.Instance.IsRated = true;
        }

        // The subject joins the app title and the localized support label with " - ".
        string subject = string.Format("{0} - {1}", "Video Poker Trainer", LanguageService.Instance.GetFromFile("Common", "Support", "Support"));
        // Nine leading newlines leave empty lines above the separator for the user's own text.
        // Below it, each field gets one line with a localized label, " : " and its value. The
        // phone line joins four values with hyphens.
        string message = string.Format("\n\n\n\n\n\n\n\n\n------{0}-------\n{1} : {2} \n{3} : {4} \n{5} : {6}-{7}-{8}-{9}\n{10} : {11} \n{12} : {13} \n",
            LanguageService.Instance.GetFromFile("Common", "SupportTitle", "PLEASE DO NOT DELETE THE FOLLOWING"),
            LanguageService.Instance.GetFromFile("Common", "Version", "Version"),
            "1.0.0",
            LanguageService.Instance.GetFromFile("Common", "DataId", "Data ID"),
            UserModel.Instance.DataID,
            LanguageService.Instance.GetFromFile("Common", "Phone", "Phone"),
            SystemInfo.operatingSystem,
            SystemInfo.deviceType,
            SystemInfo.deviceModel,
            UserModel.Instance.DataID,
            LanguageService.Instance.GetFromFile("Common", "Region", "Region"),
            UserModel.Instance.Country,
            LanguageService.Instance.GetFromFile("Common", "Language", "Language"),
            Application.systemLanguage.ToString());
        // ContactUs escapes subject and body, so spaces, newlines and ampersands in them keep the
        // mailto link whole.
        UnityUtilities.Android.AndroidPackageManager.ContactUs("support@videopoker.example", subject, message);
    }

    public void OnNoRemindBtnClick(GameObject btnGo)
    {
        Close();

        if (!UserModel.Instance.IsRated)
        {
            UserModel.Instance.IsRated = true;
        }
    }

    public void ViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);

        // Same start-point rule as the other panels: while IntialPosition is Vector3.zero the
        // panel grows in place. Otherwise it jumps to that world point and slides back to its
        // local origin in 0.2 seconds.
        if (RateControllers.IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = RateControllers.IntialPosition;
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
