/*
 * Keeps a chip counter on screen in step with UserModel.Instance.Chip. Start calls SetTar to put
 * the NumberStep's current and target values and the text label on the chip count at once. After
 * that, while IsActive is true, Update moves only the NumberStep target when the count changes, or
 * rewrites the label when there is no NumberStep. Buy records the button position in
 * StoreControllers and opens the "Store" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChipStepBe : MonoBehaviour
{
    public FrameImage CurChipFrame;
    public Text CurText;
    public NumberStep CurNumberStep;
    public Button BuyBtn;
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
            // Setting curNumber as well as tarNumber makes the display start at the current count
            // instead of moving toward it.
            CurNumberStep.curNumber = UserModel.Instance.Chip;
            CurNumberStep.tarNumber = UserModel.Instance.Chip;
        }

        if (CurText != null)
        {
            CurText.text = UserModel.Instance.Chip.ChipString();
        }
    }

    public void Buy()
    {
        // Without a MainController or a current scene nothing happens, not even storing the button
        // position.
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
            if (CurNumberStep.tarNumber != UserModel.Instance.Chip)
            {
                CurNumberStep.tarNumber = UserModel.Instance.Chip;
            }
        }
        else if (CurText != null)
        {
            if (CurText.text != UserModel.Instance.Chip.ToString())
            {
                CurText.text = UserModel.Instance.Chip.ChipString();
            }

        }
    }
}
