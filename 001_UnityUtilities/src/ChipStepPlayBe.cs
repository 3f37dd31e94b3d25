/*
 * Works like the plain chip counter but shows UserModel.Instance.Chip minus Bet, so a bet already
 * placed is taken off the displayed balance. For example, with 5000 chips and Bet 200 the shown
 * value is 4800. Start sets both NumberStep values and the label from that difference. While
 * IsActive is true, Update keeps the target or the label following it. Buy stores the button
 * position and opens the "Store" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChipStepPlayBe : MonoBehaviour
{
    public FrameImage CurChipFrame;
    public Text CurText;
    public NumberStep CurNumberStep;
    public Button BuyBtn;
    /// <summary>
    /// A later change to Bet reaches the display only through tarNumber in Update; call SetTar to
    /// reset curNumber as well.
    /// </summary>
    public long Bet;
    public bool IsActive = true;

    // Use this for initialization
    void Start()
    {
        SetTar();
    }

    public void SetTar()
    {
        if (CurNumberStep != null)
        {
            CurNumberStep.curNumber = UserModel.Instance.Chip - Bet;
            CurNumberStep.tarNumber = UserModel.Instance.Chip - Bet;
        }

        if (CurText != null)
        {
            CurText.text = (UserModel.Instance.Chip - Bet).ChipString();
        }
    }

    public void Buy()
    {
        if (MainController.Instance == null || MainController.Instance.CurrentScene == null)
        {
            return;
        }

        StoreControllers.IntialPosition = BuyBtn.transform.position;

        MainController.Instance.NavigateTo("Store", true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsActive)
        {
            return;
        }

        if (CurNumberStep != null)
        {
            if (CurNumberStep.tarNumber != UserModel.Instance.Chip - Bet)
            {
                CurNumberStep.tarNumber = UserModel.Instance.Chip - Bet;
            }
        }
        else if (CurText != null)
        {
            if (CurText.text != (UserModel.Instance.Chip - Bet).ToString())
            {
                CurText.text = (UserModel.Instance.Chip - Bet).ChipString();
            }
        }
    }
}
