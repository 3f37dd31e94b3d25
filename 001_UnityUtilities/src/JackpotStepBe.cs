/*
 * Keeps a jackpot display in step with UserModel.Instance.Jackpot, either through a NumberStep
 * counter or by writing a Text directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class JackpotStepBe : MonoBehaviour
{
  public Text CurText;
  public NumberStep CurNumberStep;
  public bool IsActive = true;
  protected void Start()
  {
    SetTar();
  }

  /// <summary>
  /// Sets current and target to the same jackpot value, so the counter starts at it.
  /// </summary>
  public void SetTar()
  {
    if (CurNumberStep != null)
    {
      CurNumberStep.curNumber = UserModel.Instance.Jackpot;
      CurNumberStep.tarNumber = UserModel.Instance.Jackpot;
    }
    if (CurText != null)
    {
      CurText.text = UserModel.Instance.Jackpot.ChipString();
    }
  }


  // Update is called once per frame
  protected void Update()
  {
    // While IsActive is false, jackpot changes are not followed.
    if (!IsActive)
    {
      return;
    }
    // With a NumberStep only the target is updated here and curNumber is not touched; the Text is
    // written only when there is no NumberStep.
    if (CurNumberStep != null)
    {
      if (CurNumberStep.tarNumber != UserModel.Instance.Jackpot)
      {
        CurNumberStep.tarNumber = UserModel.Instance.Jackpot;
      }
    }
    else if (CurText != null)
    {
      if (CurText.text != UserModel.Instance.Jackpot.ToString())
      {
        CurText.text = UserModel.Instance.Jackpot.ChipString();
      }
    }
  }
}
