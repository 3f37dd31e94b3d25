/*
 * Makes a UI element hop in a repeating loop and snap back when stopped. Effect schedules the hops
 * as DOTween moves of its anchored Y, and EndEffect kills them and restores IntialLocalPosition.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JumpEffectBe : MonoBehaviour
{
    public bool IsEnable;

    public float Delay;

    //轨迹的起始的位置
    public Vector3 IntialLocalPosition;

    private RectTransform curRectTransform;

    //开始效果
    public void StartEffect()
    {
        Effect();
    }

    //特效
    public void Effect()
    {
        if (curRectTransform == null)
        {
            curRectTransform = transform.GetComponent<RectTransform>();
        }

        // Kills tweens on this element so that repeated starts do not stack loops.
        DOTween.Kill(transform);

        // All four tweens are queued at once and separated by delays: up 20 at 1.0 s, back at 1.16
        // s, up 10 at 1.32 s, back at 1.44 s. The last ends at 1.6 s, when OnComplete restarts
        // Effect.
        curRectTransform.DOAnchorPosY(IntialLocalPosition.y + 20, 0.16f).SetDelay(0.2f * 1 + 0.8f);
        curRectTransform.DOAnchorPosY(IntialLocalPosition.y, 0.16f).SetDelay(0.2f * 1 + 0.8f + 0.16f);

        //第二下
        curRectTransform.DOAnchorPosY(IntialLocalPosition.y + 10, 0.12f).SetDelay(0.2f * 1 + 0.8f + 0.16f + 0.16f);
        curRectTransform.DOAnchorPosY(IntialLocalPosition.y, 0.16f)
            .SetDelay(0.2f * 1 + 0.8f + 0.16f + 0.16f + 0.12f).OnComplete(Effect);
    }

    //结束效果
    public void EndEffect()
    {
        DOTween.Kill(transform);
        if(curRectTransform == null)
        {
            curRectTransform = transform.GetComponent<RectTransform>();
        }

        //直接归位
        curRectTransform.anchoredPosition = IntialLocalPosition;
    }

    // Update is called once per frame
    protected void Update()
    {
    }
}
