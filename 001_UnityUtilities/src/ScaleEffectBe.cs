/*
 * After an initial Delay, loops a short double pulse on the object's scale every 2.48 seconds
 * until EndEffect kills the tweens and restores full size.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleEffectBe : MonoBehaviour
{
    public bool IsEnable = false;
    public float Delay = 0;
    // Use this for initialization
    public void StartEffect()
    {
        // Tweening to scale 1 over Delay seconds serves as the wait before the first pulse.
        transform.DOScale(1, Delay).OnComplete(Effect);
    }



    //--------------------------
    public void Effect()
    {
        // Counting from each call: 1.1 by 2.14 s, back to 1 by 2.28, 1.04 by 2.38 and 1 by 2.48,
        // then the loop restarts.
        transform.DOScale(1.1f, 0.14f).SetDelay(2f);
        transform.DOScale(1f, 0.14f).SetDelay(2f + 0.14f);
        transform.DOScale(1.04f, 0.1f).SetDelay(2f + 0.14f * 2);
        transform.DOScale(1, 0.1f).SetDelay(2f + 0.14f * 2 + 0.1f).OnComplete(Effect);
    }
    //--------------------------
    public void EndEffect()
    {
        transform.DOKill();
        transform.localScale = Vector3.one;
    }

    // Update is called once per frame
    protected void Update()
    {

    }
}
