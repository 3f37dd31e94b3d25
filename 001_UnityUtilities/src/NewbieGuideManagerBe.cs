using UnityEngine;

/// <summary>
/// The newbie guide's state. The steps' flow is not written yet: the step methods do nothing.
/// </summary>
public class NewbieGuideManagerBe : MonoBehaviour
{
    public static bool IsNewbieGuide
    {
        get { return UserModel.Instance.NewbieGuide; }
    }

    public static bool IsStudy;

    public static int NewbieGuideStep;

    public static void NewbieGuideStep1()
    {
    }

    public static void NewbieGuideStep2Complete()
    {
    }

    public static void NewbieGuideStep3()
    {
    }

    public static void NewbieGuideStep4()
    {
    }

    public static void NewbieGuideStep5Complete()
    {
    }

    public static void Study()
    {
    }

    /// <summary>
    /// The player declines the guide: it does not come back.
    /// </summary>
    public static void Skip()
    {
        UserModel.Instance.NewbieGuide = false;
    }
}
