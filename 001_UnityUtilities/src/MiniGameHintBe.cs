/*
 * Makes an icon pulse forever by easing its scale between 1 and 0.9 at 0.2 units per second. Each
 * half-cycle takes 0.1 / 0.2 = 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Language;

public class MiniGameHintBe : MonoBehaviour
{
    public Image CurIcon;

    bool IsHint = true;

    int ScaleDirection = -1;
    float ScaleSpeed = 0.20f;

    float TarScale = 1;
    float CurScale = 1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // CurScale is clamped onto TarScale when it arrives, so this exact equality holds and
        // picks the next target. The first frame starts at 1 and aims for 0.9.
        if (CurScale == TarScale)
        {
            if (IsHint)
            {
                if (CurScale <= 0.9f)
                {
                    TarScale = 1;
                }
                else if (CurScale >= 1)
                {
                    TarScale = 0.9f;
                }
            }
        }
        else if (CurScale < TarScale)
        {
            ScaleDirection = 1;
            // For example, at 60 fps the scale changes by about 0.0033 per frame.
            CurScale = CurScale + ScaleDirection * ScaleSpeed * Time.deltaTime;

            if (CurScale >= TarScale)
            {
                CurScale = TarScale;
            }
        }
        else if (CurScale > TarScale)
        {
            ScaleDirection = -1;
            CurScale = CurScale + ScaleDirection * ScaleSpeed * Time.deltaTime;

            if (CurScale <= TarScale)
            {
                CurScale = TarScale;
            }
        }

        CurIcon.gameObject.transform.localScale = Vector3.one * CurScale;
    }
}
