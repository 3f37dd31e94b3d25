/*
 * Handles pointer-down on a chip. When enabled, it plays a click sound if the user allows sound,
 * enlarges the object to PressScale and then calls PressAction, which ChipBetBe.Intial points at
 * its Press method.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChipBet_Press : MonoBehaviour, IPointerDownHandler
{
    //局域坐标
    private Vector3 IntialLocalPosition;

    //按压监听
    public Action PressAction = null;

    //是否响应
    public bool IsEnable = true;
    //是否音效
    private bool IsSound = true;
    //是否自动改变按钮大小
    private bool IsAutoScale = true;
    //按压变大比例，需要结合ChipBet_Release的数值来确定大小[1,1.5] 0.05级
    private float PressScale = 1.1f;

    void Start()
    {
    }

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        if (!IsEnable)
        {
            return;
        }
        //音效播放
        if (UserModel.Instance.IsSound && IsSound)
        {
            AudioManager.PlayOnShoot("btn", 1f);
        }
        //自动改变按钮大小
        if (IsAutoScale)
        {
            // Sets an absolute scale of 1.1 rather than a multiple of the current scale;
            // ChipBet_Release sets it back to 1.
            transform.localScale = new Vector3(PressScale, PressScale, PressScale);
        }
        //内部按压函数
        if (PressAction != null)
        {
            PressAction();
        }
    }

    // Update is called once per frame  
    void Update()
    {

    }
}
