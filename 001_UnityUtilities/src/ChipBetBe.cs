/*
 * Drives one betting chip button whose amount is a shared static base times the chip's own ratio.
 * Intial connects the chip's press and release helper components to Press and Release, sets the
 * amount and label, and then Enable decides from the user's chip balance whether the chip can be
 * used. Bet and UnBet hold the chip lifted and highlighted or return it to rest, while Press and
 * Release give the same look only for the length of a touch.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChipBetBe : MonoBehaviour
{
    //注码基数
    public static long ChipBetBase = 0;
    //是否初始化开启
    private bool IsIntial = false;

    //注码物体是否注码中
    public bool IsBet = false;
    //注码倍率
    public int BetRatio = 0;
    //注码金额
    public long BetValue = 0;

    //局部坐标
    public Vector3 IntialLocalPosition;

    //注码物体Rect
    public RectTransform CurRectTransform;
    //注码物体遮罩
    public Image CurBgLight;
    //注码物体按钮
    public Button CurBtn;
    //注码物体按压
    public ChipBet_Press CurChipBet_Press;
    //注码物体释放
    public ChipBet_Release CurChipBet_Release;

    //注码物体Text
    public Text BetText;
    //注码物体按压动画偏移
    private static float BetYShift = 20f;

    /// <summary>
    /// Static, so this one switch mutes the bet sound for every chip. Bet plays the sound only when
    /// both this and the user's sound setting are on.
    /// </summary>
    public static bool IsSound = true;

    protected void Start()
    {
        //初始化位置
        CurRectTransform.anchoredPosition = IntialLocalPosition;
    }

    /// <summary>
    /// 注码物体初始化
    /// </summary>
    public void Intial(int index)
    {
        // The callbacks are assigned only once, but BetValue is recomputed below on every call. A
        // repeat Intial after ChipBetBase changes therefore updates the amount: with base 100 and
        // index 5 the chip shows 500.
        if (!IsIntial)
        {
            IsIntial = true;
            //非选中状态
            IsBet = false;
            //注码对应倍数
            BetRatio = index;
            //金额
            BetValue = ChipBetBase * BetRatio;
            //设置按压动作
            CurChipBet_Press.PressAction = Press;
            //设置释放动作
            CurChipBet_Release.ReleaseAction = Release;
        }
        //金额
        BetValue = ChipBetBase * BetRatio;
        //初始化位置
        CurRectTransform.anchoredPosition = IntialLocalPosition;
        //取消遮罩
        CurBgLight.gameObject.SetActive(false);
        //金额文本
        BetText.text = Extension.NormalChipString(BetValue);
        //判断显示和交互
        Enable();
    }

    /// <summary>
    /// 注码物体显示和交互
    /// </summary>
    public void Enable()
    {
        // A balance equal to the amount counts as affordable, so a balance of 500 chips enables a
        // 500 chip.
        if (UserModel.Instance.Chip >= BetValue)
        {
            //可交互
            CurBtn.interactable = true;
            //按压交互
            CurChipBet_Press.IsEnable = true;
            //释放交互
            CurChipBet_Release.IsEnable = true;
            //亮色
            BetText.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            //不可交互
            Disable();
        }
    }

    /// <summary>
    /// 注码物体隐藏和交互
    /// </summary>
    public void Disable()
    {
        //不可交互
        CurBtn.interactable = false;
        //按压不交互
        CurChipBet_Press.IsEnable = false;
        //释放不交互
        CurChipBet_Release.IsEnable = false;
        //灰色
        BetText.color = new Color(0.54f, 0.54f, 0.54f, 1f);
    }

    /// <summary>
    /// 注码物体注码状态
    /// </summary>
    public void Bet()
    {
        //注码状态
        IsBet = true;
        //注码物体移动
        CurRectTransform.anchoredPosition = IntialLocalPosition + new Vector3(0f, BetYShift);
        //打开遮罩
        CurBgLight.gameObject.SetActive(true);
        //注码音效
        if (IsSound && UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("bet", 1f);
        }
    }

    /// <summary>
    /// 注码物体不注码状态
    /// </summary>
    public void UnBet()
    {
        //非注码状态
        IsBet = false;
        //注码物体移动
        CurRectTransform.anchoredPosition = IntialLocalPosition;
        //关闭遮罩
        CurBgLight.gameObject.SetActive(false);
    }

    /// <summary>
    /// 注码物体按压动画播放
    /// </summary>
    public void Press()
    {
        //注码物体移动
        CurRectTransform.anchoredPosition = IntialLocalPosition + new Vector3(0f, BetYShift);
        //打开遮罩
        CurBgLight.gameObject.SetActive(true);
    }

    /// <summary>
    /// 注码物体释放动画播放
    /// </summary>
    public void Release()
    {
        // A chip in the bet state keeps its lifted, highlighted look when the pointer is released.
        // Only UnBet returns it to rest.
        if (IsBet)
        {
            return;
        }
        //注码物体移动
        CurRectTransform.anchoredPosition = IntialLocalPosition;
        //关闭遮罩
        CurBgLight.gameObject.SetActive(false);
    }

    protected void Update()
    {
    }
}
