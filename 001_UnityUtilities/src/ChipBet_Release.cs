/*
 * Handles pointer-up on a chip, mirroring ChipBet_Press. When enabled, it plays a release sound,
 * resets the scale to ReleaseScale and calls ReleaseAction, which ChipBetBe.Intial points at its
 * Release method.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChipBet_Release : MonoBehaviour, IPointerUpHandler
{
    //释放监听
    public Action ReleaseAction = null;

    //是否响应
    public bool IsEnable = true;
    //是否音效
    private bool IsSound = true;
    //是否自动改变按钮大小
    private bool IsAutoScale = true;
    //释放变小比例，需要结合ChipBet_Press的数值来确定大小[1,1.5] 0.05级
    private float ReleaseScale = 1f;

    void Start()
    {
    }

    public void OnPointerUp(PointerEventData pointerEventData)
    {
        // A disabled chip skips the sound, the scale reset and the callback alike.
        if (!IsEnable)
        {
            return;
        }
        //音效播放
        if (UserModel.Instance.IsSound && IsSound)
        {
            AudioManager.PlayOnShoot("btn_on", 1f);
        }
        //自动改变按钮大小
        if (IsAutoScale)
        {
            transform.localScale = new Vector3(ReleaseScale, ReleaseScale, ReleaseScale);
        }
        //释放函数
        if (ReleaseAction != null)
        {
            ReleaseAction();
        }
    }

    // Update is called once per frame  
    void Update()
    {

    }
}
