/*
 * Pulses an icon between MinScale and MaxScale while a hint is on. Each frame, Update moves its
 * scale toward a target at ScaleSpeed per second, and when IsAlpha is set it uses the same value
 * as the icon's opacity. HintStart resets it to full size before the stepping begins.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScaleContinueEffectBe : MonoBehaviour
{
    public Image CurIcon;
    bool IsHint = false;
    int ScaleDirection = -1;
    public float ScaleSpeed = 0.8f;
    public float MinScale = 0.6f;
    public float MaxScale = 1;
    float TarScale = 1;
    float CurScale = 1;
    public bool IsAlpha = true;
    protected void Start()
    {

    }

    //--------------------------
    public void HintStart()
    {
        IsHint = true;
        this.gameObject.SetActive(true);
        ScaleDirection = -1;
        // With current and target both at 1, the next Update picks MinScale, since 1 already
        // reaches the default MaxScale.
        TarScale = 1;
        CurScale = 1;
        CurIcon.gameObject.transform.localScale = Vector3.one * CurScale;
        CurIcon.color = new Color(1, 1, 1, CurScale);
    }

    public void HintEnd()
    {
        IsHint = true;
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    protected void Update()
    {
        // Once the target is reached it flips between the two limits. With the defaults, going
        // from 1 to 0.6 at 0.8 per second takes 0.5 seconds, so a full pulse lasts 1 second.
        if (CurScale == TarScale)
        {
            if (IsHint)
            {
                if (CurScale <= MinScale)
                {
                    TarScale = MaxScale;
                }
                else if (CurScale >= MaxScale)
                {
                    TarScale = MinScale;
                }
            }
        }
        else if (CurScale < TarScale)
        {
            ScaleDirection = 1;
            CurScale += ScaleDirection * ScaleSpeed * Time.deltaTime;
            // The step is clamped so the scale lands exactly on the target and the equality check
            // above can fire.
            if (CurScale >= TarScale)
            {
                CurScale = TarScale;
            }
        }
        else if (CurScale > TarScale)
        {
            ScaleDirection = -1;
            CurScale += ScaleDirection * ScaleSpeed * Time.deltaTime;
            if (CurScale <= TarScale)
            {
                CurScale = TarScale;
            }
        }
        CurIcon.gameObject.transform.localScale = Vector3.one * CurScale;
        if (IsAlpha)
        {
            CurIcon.color = new Color(1, 1, 1, CurScale);
        }
    }
}
