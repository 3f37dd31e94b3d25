using UnityEngine;

/// <summary>
/// The newbie guide: one guided hand of Jacks or Better. Steps: 1 TipNewbieGuide1, 2 DEAL lifted
/// over the mask, 3 TipNewbieGuide2, 5 the jacks to hold and DRAW (NewbieGuideStep4 lifts both);
/// then TipNewbieGuide3.
/// </summary>
public class NewbieGuideManagerBe : MonoBehaviour
{
    /// <summary>
    /// On until Skip, or until the guided hand is drawn and its win shown (IsStudy cleared).
    /// </summary>
    public static bool IsNewbieGuide
    {
        get { return UserModel.Instance.NewbieGuide || IsStudy; }
    }

    public static bool IsStudy;

    public static int NewbieGuideStep;

    public static void NewbieGuideStep1()
    {
        if (!IsNewbieGuide)
        {
            return;
        }
        NewbieGuideStep = 1;
        TipNewbieGuide1Controllers.IntialPosition = Vector3.zero;
        MainController.Instance.NavigateTo("TipNewbieGuide1", true);
    }

    public static void Study()
    {
        IsStudy = true;
        NewbieGuideStep = 2;
        // The table deals the guide's cards and lifts DEAL once they lie face down.
        GamePlayBaseControllers.CurMode = ConfigSettingModel.ModeGetByBetBaseId(0, 1);
        GamePlayBaseControllers.CurMode1 = GamePlayBaseControllers.CurMode;
        MainController.Instance.NavigateTo("GamePlayJackOrBetter", false);
    }

    public static void Skip()
    {
        IsStudy = false;
        NewbieGuideStep = 0;
        UserModel.Instance.NewbieGuide = false;
    }

    public static void NewbieGuideStep2Complete()
    {
        GamePlayBaseControllers.InstanceBase.CurNewbieGuideBe.ShowDealComplete();
    }

    public static void NewbieGuideStep3()
    {
        NewbieGuideStep = 3;
        TipNewbieGuide2Controllers.IntialPosition = Vector3.zero;
        MainController.Instance.NavigateTo("TipNewbieGuide2", true);
    }

    /// <summary>
    /// The jacks and DRAW are lifted together; ShowDraw first, as it hides the hands.
    /// </summary>
    public static void NewbieGuideStep4()
    {
        NewbieGuideStep = 5;
        GamePlayBaseControllers.InstanceBase.CurNewbieGuideBe.ShowDraw();
        GamePlayBaseControllers.InstanceBase.CurNewbieGuideBe.SelectCard();
    }

    /// <summary>
    /// The guide never shows again; IsStudy keeps the scripted draw until WinnerBe clears it.
    /// </summary>
    public static void NewbieGuideStep5Complete()
    {
        NewbieGuideStep = 0;
        UserModel.Instance.NewbieGuide = false;
        GamePlayBaseControllers.InstanceBase.CurNewbieGuideBe.SelectCardComplete();
        GamePlayBaseControllers.InstanceBase.CurNewbieGuideBe.ShowDrawComplete();
        TipNewbieGuide3Controllers.IntialPosition = Vector3.zero;
        MainController.Instance.NavigateTo("TipNewbieGuide3", true);
    }
}
