using UnityEngine;

/// <summary>
/// While IsEnable is set, the scale breathes between 1 and 1 + BreathRange; otherwise it rests at 1.
/// </summary>
public class BreathScale : MonoBehaviour
{
    public bool IsEnable;
    //呼吸幅度和周期（秒）
    private float BreathRange = 0.1f;
    private float BreathTime = 1f;
    private float CurTime;

    void Update()
    {
        if (!IsEnable)
        {
            if (CurTime > 0)
            {
                CurTime = 0;
                transform.localScale = Vector3.one;
            }
            return;
        }
        CurTime += Time.deltaTime;
        transform.localScale = Vector3.one * (1 + BreathRange * (1 - Mathf.Cos(CurTime * 2 * Mathf.PI / BreathTime)) / 2);
    }
}
