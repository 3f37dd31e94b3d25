/*
 * Shakes an object with five 0.04-second z-rotations alternating around -20 and +20 degrees and
 * plays a sound if sound is on. It then restores IntialRotation.
 */
using UnityEngine;

using DG.Tweening;

using System;

public class ShakeEffectBe : MonoBehaviour
{
    public Vector3 IntialRotation;
    public void StartEffect()
    {
        // Each target gets up to 10 degrees of random jitter, so odd steps land between -30 and
        // -10 and even steps between 10 and 30. The delays chain the steps into 0.2 seconds.
        this.transform.DOLocalRotate(new Vector3(0, 0, -20 + UnityEngine.Random.Range(-10, 10f)), 0.04f);
        this.transform.DOLocalRotate(new Vector3(0, 0, 20 + UnityEngine.Random.Range(-10, 10f)), 0.04f).SetDelay(0.04f);
        this.transform.DOLocalRotate(new Vector3(0, 0, -20 + UnityEngine.Random.Range(-10, 10f)), 0.04f).SetDelay(0.04f * 2);
        this.transform.DOLocalRotate(new Vector3(0, 0, 20 + UnityEngine.Random.Range(-10, 10f)), 0.04f).SetDelay(0.04f * 3);
        this.transform.DOLocalRotate(new Vector3(0, 0, -20 + UnityEngine.Random.Range(-10, 10f)), 0.04f).SetDelay(0.04f * 4).OnComplete(EndEffect);

        if(UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("wildcard", 1);
        }
    }

    public void EndEffect()
    {
        this.transform.localEulerAngles = IntialRotation;
    }

    protected void Update()
    {

    }
}
