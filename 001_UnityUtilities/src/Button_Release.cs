using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Restores the scale on pointer up with a sound and reports the swipe to DragAction; pairs with
/// Button_Press.
/// </summary>
public class Button_Release : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    //滑动监听：1 手指向左滑（下一页），-1 向右滑（上一页），0 未滑动
    public Action<int> DragAction = null;

    //是否响应
    public bool IsEnable = true;
    //是否音效
    public bool IsSound = true;
    //设置后代替默认音效"btn_on"
    public AudioClip ButtonAudioClip;
    //释放比例，需要结合Button_Press的数值
    private float ReleaseScale = 1f;
    //横向移动超过此距离才算滑动
    private float DragDistance = 50f;
    private Vector2 PressPosition;

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        PressPosition = pointerEventData.position;
    }

    public void OnPointerUp(PointerEventData pointerEventData)
    {
        if (!IsEnable)
        {
            return;
        }
        Button_Press.Feedback(transform, IsSound, ButtonAudioClip, "btn_on", ReleaseScale);
        if (DragAction != null)
        {
            float dx = pointerEventData.position.x - PressPosition.x;
            DragAction(dx < -DragDistance ? 1 : dx > DragDistance ? -1 : 0);
        }
    }
}
