using Language;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// State 0 means dark and not clickable, 1 means DEAL and 2 means DRAW; other code may branch on
/// these values.
/// </summary>
public class DealDrawBe : MonoBehaviour
{
    //当前状态  dark 0   deal 1  draw 2
    public int State = 0;

    //DrawDisable: dark, nothing to draw  DealDisable: DRAW shown, no new deal
    public enum PlayState { DrawDisable = 0, DealDisable = 2 }

    //未选中背景
    public Sprite BgSpr;
    //选中背景
    public Sprite BgDarkSpr;

    //按钮
    public Button CurBtn;

    //按压
    public Button_Press CurButton_Press;
    //释放
    public Button_Release CurButton_Release;

    //中间文本
    public Text CurTex;

    protected void Start()
    {
    }

    /// <summary>
    /// 按钮重置
    /// 显示DEAL
    /// 背景暗色  文本灰色
    /// </summary>
    public void Reset()
    {
        //暗色状态
        State = 0;
        //按钮交互
        CurBtn.interactable = false;
        //按压交互
        CurButton_Press.IsEnable = false;
        //释放交互
        CurButton_Release.IsEnable = false;
        //暗背景
        CurBtn.image.sprite = BgDarkSpr;
        //显示deal
        CurTex.text = LanguageService.Instance.GetFromFile("Common", "Deal", "DEAL");
        //文本灰色
        CurTex.color = new Color(0.54f, 0.54f, 0.54f, 1f);
    }

    /// <summary>
    /// 按钮DEAL可用
    /// 显示DEAL
    /// 背景亮色  文本白色
    /// </summary>
    public void DealEnable()
    {
        //DEAL状态
        State = 1;
        //按钮交互
        CurBtn.interactable = true;
        //按压交互
        CurButton_Press.IsEnable = true;
        //释放交互
        CurButton_Release.IsEnable = true;
        //亮背景
        CurBtn.image.sprite = BgSpr;
        //显示deal
        CurTex.text = LanguageService.Instance.GetFromFile("Common", "Deal", "DEAL");
        //文本白色
        CurTex.color = new Color(1f, 1f, 1f, 1f);

        //改变大小
        CurBtn.transform.DOScale(1.1f, 0.2f);
        // The delay of 0.2 matches the first tween's length, so the button grows to 1.1 and then
        // shrinks back to 1 in 0.4 s.
        CurBtn.transform.DOScale(1f, 0.2f).SetDelay(0.2f);
    }

    /// <summary>
    /// 按钮DRAW可用
    /// 显示DRAW
    /// 背景亮色  文本白色
    /// </summary>
    public void DrawEnable()
    {
        //DRAW状态
        State = 2;
        //按钮交互
        CurBtn.interactable = true;
        //按压交互
        CurButton_Press.IsEnable = true;
        //释放交互
        CurButton_Release.IsEnable = true;
        //亮背景
        CurBtn.image.sprite = BgSpr;
        //显示draw
        CurTex.text = LanguageService.Instance.GetFromFile("Common", "Draw", "DRAW");
        //文本白色
        CurTex.color = new Color(1f, 1f, 1f, 1f);

        //改变大小
        CurBtn.transform.DOScale(1.1f, 0.2f);
        // Same grow-then-shrink pulse as DealEnable.
        CurBtn.transform.DOScale(1f, 0.2f).SetDelay(0.2f);

        //新手引导进度
        if (NewbieGuideManagerBe.IsNewbieGuide && NewbieGuideManagerBe.NewbieGuideStep == 2)
        {
            NewbieGuideManagerBe.NewbieGuideStep3();
        }
    }

    protected void Update()
    {
    }
}
