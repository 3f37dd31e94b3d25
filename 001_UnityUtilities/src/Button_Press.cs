using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Scales the button up on pointer down with a sound; Button_Release scales it back.
/// </summary>
public class Button_Press : MonoBehaviour, IPointerDownHandler
{
    //是否响应
    public bool IsEnable = true;
    //是否音效
    public bool IsSound = true;
    //设置后代替默认音效"btn"
    public AudioClip ButtonAudioClip;
    //按压变大比例，需要结合Button_Release的数值
    private float PressScale = 1.1f;

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        if (!IsEnable)
        {
            return;
        }
        Feedback(transform, IsSound, ButtonAudioClip, "btn", PressScale);
    }

    // Press and release alike: the clip (else the named default sound) when sounds are on, then the scale.
    internal static void Feedback(Transform transform, bool isSound, AudioClip clip, string defaultSound, float scale)
    {
        if (UserModel.Instance.IsSound && isSound)
        {
            if (clip != null)
            {
                AudioManager.PlayOnShoot(clip, 1f);
            }
            else
            {
                AudioManager.PlayOnShoot(defaultSound, 1f);
            }
        }
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
