/*
 * Shows favo energy as a fill bar and "energy/full" text against a configured full amount, and
 * unlocks the box button and reward animation once energy reaches that amount. Update polls the
 * energy every frame and calls Refresh only when it differs from the cached count, so Refresh runs
 * once per change. Clicking spends one full amount and hands opening to the current play front's
 * open manager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FavoBoxManager : MonoBehaviour {

    private int favoBoxCount;

    public Button FavoBoxBtn;
    public Button_Press FavoBoxButton_Press;
    public Button_Release FavoBoxButton_Release;

    public Image BarFront;
    public Text BarText;
    public Animator BoxAnimator;

    private void Awake()
    {
       
    }

    // Use this for initialization
    void Start () {
        Refresh();
    }

    public void Reset()
    {
        favoBoxCount = 0;
        BarFront.fillAmount = 0;
        FavoBoxBtn.interactable = false;

        FavoBoxButton_Press.IsEnable = false;
        FavoBoxButton_Release.IsEnable = false;
        BoxAnimator.SetBool("Idel", true);
        BoxAnimator.SetBool("Reward", false);
    }

    private void Refresh()
    {
        if (FavoModel.Instance.FavoEnergy >= ConfigSettingModel.Instance.FavoEnergy.FullAmount)
        {
            // A fill below 1 means the bar was not full before, so the unlock runs only on the
            // crossing and not on every refresh.
            if (BarFront.fillAmount < 1)
            {
                FavoBoxBtn.interactable = true;

                FavoBoxButton_Press.IsEnable = true;
                FavoBoxButton_Release.IsEnable = true;
                BoxAnimator.SetBool("Idel", false);
                BoxAnimator.SetBool("Reward", true);
            }
			BarFront.fillAmount = 1;
        }
        else
        {
            // Relocks only when the bar was previously full.
            if (BarFront.fillAmount >= 1)
            {
                FavoBoxBtn.interactable = false;

                FavoBoxButton_Press.IsEnable = false;
                FavoBoxButton_Release.IsEnable = false;
                BoxAnimator.SetBool("Idel", true);
                BoxAnimator.SetBool("Reward", false);
            }
            // Converting to float avoids integer division; energy 30 with full 100 gives 0.3
            // rather than 0.
            BarFront.fillAmount = FavoModel.Instance.FavoEnergy / System.Convert.ToSingle(ConfigSettingModel.Instance.FavoEnergy.FullAmount);
        }
        favoBoxCount = FavoModel.Instance.FavoEnergy;
        BarText.text = string.Format("{0}/{1}", favoBoxCount, ConfigSettingModel.Instance.FavoEnergy.FullAmount);
    }

    public void OnFavoBoxClick()
    {
        // Energy above one full amount stays full afterwards, e.g. 250 with full 100 leaves 150,
        // so the next Refresh keeps the box unlocked.
        FavoModel.Instance.FavoEnergy -= ConfigSettingModel.Instance.FavoEnergy.FullAmount;
        GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.CurFavoBoxOpenManagers.Intial();
    }

    // Update is called once per frame
    void Update () {
        if (favoBoxCount != FavoModel.Instance.FavoEnergy)
        {
            Refresh();
        }
    }
}
