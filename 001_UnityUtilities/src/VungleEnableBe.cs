/*
 * Turns the watch-ad button on or off every frame according to whether an ad can play, whether
 * video bonuses are left and whether the shared delay has run out. Changes are made only when the
 * state flips, switching the button, its press and release helpers, the count background and the
 * sprite together.
 */
using UnityEngine;
using UnityEngine.UI;


#region  Vungle可用按钮
public class VungleEnableBe : MonoBehaviour
{
    public Sprite BgSpr;
    public Sprite BgDarkSpr;

    public Button WatchAdBtn;

    public Image WatchCountbg;

    public Text WatchCountTex;

    /// <summary>
    /// Static, so the delay is shared by every instance; StoreVideoBonusItemBe sets it to 2 seconds
    /// before an ad plays.
    /// </summary>
    public static float EnableDelay = 0;

    protected void Start()
    {
    }

    public void DetectEnable()
    {
        if (EnableDelay > 0)
        {
            // Counts down by frame time, e.g. a delay of 2 s at 60 fps reaches zero after about
            // 120 frames.
            EnableDelay -= Time.deltaTime;
        }
        
        // Only writes the text when the count has changed, so the label is not set again every
        // frame.
        if (WatchCountTex.text != UserModel.Instance.VideoBonusCount.ToString())
        {
            WatchCountTex.text = UserModel.Instance.VideoBonusCount.ToString();
        }

        if (
            VungleMainManager.Instance.IsAdPlayable &&
            UserModel.Instance.VideoBonusCount > 0 &&
            EnableDelay <= 0
           )
        {
            // The interactable check makes the enable steps run once, when the button first turns
            // on.
            if (!WatchAdBtn.interactable)
            {
                WatchAdBtn.interactable = true;

                Button_Press _Button_Press = WatchAdBtn.GetComponent<Button_Press>();

                if (_Button_Press != null )
                {
                    // Press and release helpers are optional components and are only switched when
                    // present.
                    _Button_Press.IsEnable = true;
                }

                Button_Release _Button_Release = WatchAdBtn.GetComponent<Button_Release>();

                if (_Button_Release != null )
                {
                    _Button_Release.IsEnable = true;
                }

                WatchCountbg.color = new Color(1f, 1f, 1f, 1f);

                WatchAdBtn.image.sprite = BgSpr;
            }
        }
        else
        {
            if (WatchAdBtn.interactable)
            {
                WatchAdBtn.interactable = false;

                Button_Press _Button_Press = WatchAdBtn.GetComponent<Button_Press>();

                if (_Button_Press != null )
                {
                    _Button_Press.IsEnable = false;
                }

                Button_Release _Button_Release = WatchAdBtn.GetComponent<Button_Release>();

                if (_Button_Release != null )
                {
                    _Button_Release.IsEnable = false;
                }

                // Alpha 0 hides the count background while the button is disabled.
                WatchCountbg.color = new Color(0.5f, 0.5f, 0.5f, 0f);

                WatchAdBtn.image.sprite = BgDarkSpr;
                
            }
        }
    }


    protected void Update()
    {
        DetectEnable();
    }
}
#endregion
