/*
 * Drives the free-chip bonus widget. Update polls BonusDetect, which every two seconds of unscaled
 * time reads the remaining wait from UserModel and switches the widget between a countdown state
 * and a ready-to-collect state. BonusGet claims the chips while ready and schedules ToShowAd to
 * open an ad view 3.6 seconds later. IsBonus links all three: it marks the ready state and stops
 * further polling until BonusGet clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using System;


/// <summary>
/// 免费筹码控制器/.
/// </summary>
public class BonusBe : MonoBehaviour
{
    public const float BonusDetectDelaySet = 2.0f;

    public bool IsBonus = false;
    public TimeSpan BonusTimeLeft;

    public GameObject curBonusIn;
    public Text curTimeLeftText;

    public Rotation curLightRotation;
    public GameObject curBonusEffectParticle;
    public JumpEffectBe curJumpEffectBe;

    public GameObject curBonusGet;

    // Use this for initialization
    protected void Start()
    {
        IsBonus = false;
        BonusTimeLeft = UserModel.Instance.ChipBonusTimeSpan();

        this.curBonusIn.gameObject.SetActive(true);
        // Formatted as hours:minutes:seconds with two-digit minutes and seconds; for example, 1 h
        // 5 min 7 s shows 1:05:07.
        this.curTimeLeftText.text = BonusTimeLeft.Hours.ToString() + ":" + BonusTimeLeft.Minutes.ToString("d2") + ":" + BonusTimeLeft.Seconds.ToString("d2");

        this.curBonusGet.gameObject.SetActive(false);
    }

    public float BonusDetectDelay;
    public void BonusDetect()
    {
        if (IsBonus)
        {
            return;
        }
        // BonusDetectDelay starts at 0, so the first call checks at once. Later calls wait 2 s of
        // unscaled time, so a time scale of zero does not stop the check.
        if (BonusDetectDelay > 0)
        {
            BonusDetectDelay -= Time.unscaledDeltaTime;
            return;
        }
        BonusDetectDelay = BonusDetectDelaySet;

        BonusTimeLeft = UserModel.Instance.ChipBonusTimeSpan();

        // Anything above 1 ms left counts as still waiting.
        if (BonusTimeLeft.TotalMilliseconds > 1)
        {
            IsBonus = false;
            this.curLightRotation.RotationSpeed = new Vector3(0, 0, -30.0f);
            if (this.curBonusEffectParticle.gameObject.activeSelf)
            {
                this.curBonusEffectParticle.gameObject.SetActive(false);
            }
            this.curJumpEffectBe.EndEffect();

            if (!this.curBonusIn.gameObject.activeSelf)
            {
                this.curBonusIn.gameObject.SetActive(true);
            }
            this.curTimeLeftText.text = BonusTimeLeft.Hours.ToString() + ":" + BonusTimeLeft.Minutes.ToString("d2") + ":" + BonusTimeLeft.Seconds.ToString("d2");

            if (this.curBonusGet.gameObject.activeSelf)
            {
                this.curBonusGet.gameObject.SetActive(false);
            }
        }
        else
        {
            IsBonus = true;
            // The ready state spins the light three times faster than the countdown state (-90
            // against -30).
            this.curLightRotation.RotationSpeed = new Vector3(0, 0, -90.0f);
            if (!this.curBonusEffectParticle.gameObject.activeSelf)
            {
                this.curBonusEffectParticle.gameObject.SetActive(true);
            }
            this.curJumpEffectBe.StartEffect();

            if (this.curBonusIn.gameObject.activeSelf)
            {
                this.curBonusIn.gameObject.SetActive(false);
            }
            this.curTimeLeftText.text = BonusTimeLeft.Hours.ToString() + ":" + BonusTimeLeft.Minutes.ToString("d2") + ":" + BonusTimeLeft.Seconds.ToString("d2");

            if (!this.curBonusGet.gameObject.activeSelf)
            {
                this.curBonusGet.gameObject.SetActive(true);
            }
        }
    }

    bool IsToShowAd;
    float ToShowAdDelay;

    public void BonusGet()
    {
        if (!IsBonus)
        {
            return;
        }
        IsBonus = false;
        // IsBonus is cleared first, so a second call in the same frame returns early.
        UserModel.Instance.ChipBonusGet();
        HomeControllers.Instance.curChipStepBe.CurNumberStep.Delay = 2f;
        HomeControllers.Instance.CurParticlesChipCollect.EffectStart();

        IsToShowAd = true;
        ToShowAdDelay = 3.6f;
    }

    //显示弹窗.
    public void ToShowAd()
    {
        if (!IsToShowAd)
        {
            return;
        }
        // Unlike the bonus polling, this delay uses scaled time.
        if (ToShowAdDelay > 0)
        {
            ToShowAdDelay -= Time.deltaTime;
            return;
        }

        IsToShowAd = false;

        MainController.Instance.NavigateTo("TipViewAd", true);
    }

    // Update is called once per frame
    protected void Update()
    {
        BonusDetect();

        ToShowAd();
    }
}
