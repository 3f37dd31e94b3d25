/*
 * Shows the video-ad bonus offer, with the localized chip reward and the user's remaining video
 * count, and plays the ad when Watch is called. Watch first locks the watch button through
 * VungleEnableBe for two seconds, then asks MainController to play the Vungle ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreVideoBonusItemBe : MonoBehaviour
{
    public Text TipTex;

    public Text CountTex;

    public VungleEnableBe CurVungleEnableBe;

    // Use this for initialization
    private void Awake()
    {
    }

    private void Start()
    {
    }

    #region Intial 初始化
    public void Intial(int inIndex)
    {
        // The localized template gets the configured bonus formatted with N0; if no entry is
        // found, the given English fallback is passed in its place.
        TipTex.text = string.Format(Language.LanguageService.Instance.GetFromFile("Common", "EARNFREECHIPS", "EARN {0} FREE CHIPS"), ConfigSettingModel.Instance.Common.VideoAdBonus.ToString("N0"));

        CountTex.text = UserModel.Instance.VideoBonusCount.ToString();
    }
    #endregion

    #region Watch 观看Video
    public void Watch()
    {
        if (MainController.Instance != null)
        {
           
            // Sets the static delay before calling DetectEnable, so that call sees a delay above
            // zero and disables the button straight away.
            VungleEnableBe.EnableDelay = 2f;

            CurVungleEnableBe.DetectEnable();

            MainController.Instance.VungleAdPlay();
        }
    }
    #endregion

    // Update is called once per frame
    private void Update()
    {
    }
}
