/*
 * Shows WinAmount, a value set from outside, through a NumberStep or a text label, without reading
 * any user data. Start copies it to both NumberStep values and to the label. While IsActive is
 * true, Update pushes later changes of WinAmount into tarNumber, or into the label when there is
 * no NumberStep.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChipStepWinBe : MonoBehaviour
{
    public long WinAmount;
    public Text CurText;
    public NumberStep CurNumberStep;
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
            CurNumberStep.curNumber = WinAmount;
            CurNumberStep.tarNumber = WinAmount;
        }

        if (CurText != null)
        {
            CurText.text = WinAmount.ChipString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With IsActive false the display stays at its last value.
        if (!IsActive)
        {
            return;
        }

        if (CurNumberStep != null)
        {
            if (CurNumberStep.tarNumber != WinAmount)
            {
                CurNumberStep.tarNumber = WinAmount;
            }
        }
        else if (CurText != null)
        {
            if (CurText.text != WinAmount.ToString())
            {
                CurText.text = WinAmount.ChipString();
            }

        }
    }
}
