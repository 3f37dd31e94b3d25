/*
 * One stake button: Intial stores a stake and its chip limit, writes the label and decides whether
 * the button can be pressed. Reset re-checks that against the player's chips, and SetBetBase
 * passes the stake to the play screen and closes the stake screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using DG.Tweening;
using UnityEngine.EventSystems;


/// <summary>
/// BetBase.
/// </summary>
public class BetBaseItemBe : MonoBehaviour
{
    public Button Btn_BetBase;
    public Text Tex_BetBase;

    public long Amount;
    public long AmountLimit;

    public Button_Press Button_Press;
    public Button_Release Button_Release;

    void Awake()
    {
    }

    void Start()
    {
       
    }

    /// <summary>
    /// 位置数据.
    /// </summary>
    /// <param name="inIndex"></param>
    /// <param name="inAmount"></param>
    /// <param name="inAmountLimit"></param>
    public void Intial(int inIndex, long inAmount, long inAmountLimit)
    {
        Amount = inAmount;
        AmountLimit = inAmountLimit;

        Tex_BetBase.text = Extension.NormalChipString(Amount);

        Reset();
    }

    //复位
    public void Reset()
    {
        // Disabled when chips are below the stake or, for a nonzero limit, below the limit; for
        // example, stake 100, limit 1000 and 500 chips disables it, while a limit of 0 sets no
        // minimum.
        if (UserModel.Instance.Chip < Amount || (UserModel.Instance.Chip < AmountLimit && AmountLimit != 0))
        {
            Btn_BetBase.interactable = false;
            Btn_BetBase.GetComponent<Button_Press>().IsEnable = false;
            Btn_BetBase.GetComponent<Button_Release>().IsEnable = false;
        }
        else
        {
            Btn_BetBase.interactable = true;
            Btn_BetBase.GetComponent<Button_Press>().IsEnable = true;
            Btn_BetBase.GetComponent<Button_Release>().IsEnable = true;
        }
    }

    //设置BetBase.
    public void SetBetBase()
    {
        // Each target is a singleton that may be absent, so each step is skipped on its own when
        // it is null.
        if (GamePlayBaseControllers.InstanceBase != null)
        {
            GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.SetBetBase(Amount);
        }

        if (BetBaseControllers.Instance != null)
        {
            BetBaseControllers.Instance.OnBackKeyPressed();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
