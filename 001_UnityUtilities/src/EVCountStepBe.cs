/*
 * Shows UserModel.Instance.EVCount through a NumberStep or a text label, formatted with
 * NormalChipString. From 100000 up, the label instead shows the localized "Permanent" string from
 * the "Common" file at font size 20. Start calls SetTar to set everything at once, and Update
 * follows later changes while IsActive is true. Buy records the button position in
 * StoreControllers and opens the "StoreEV" scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EVCountStepBe : MonoBehaviour
{
    public Image CurIma;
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
            CurNumberStep.curNumber = UserModel.Instance.EVCount;
            CurNumberStep.tarNumber = UserModel.Instance.EVCount;
        }

        if (CurText != null)
        {
            // The number is written first and replaced when the count is 100000 or more, so a
            // count of 150000 ends as the "Permanent" label.
            CurText.text = UserModel.Instance.EVCount.NormalChipString();
            if(UserModel.Instance.EVCount >= 100000)
            {
                CurText.text = Language.LanguageService.Instance.GetFromFile("Common", "Permanent", "Permanent");
                CurText.fontSize = 20;
            }
        }
    }

    public void Buy()
    {
        if (MainController.Instance == null || MainController.Instance.CurrentScene == null)
        {
            return;
        }

        // The position is stored just before navigating; both steps are skipped when
        // MainController or its current scene is null.
        StoreControllers.IntialPosition = BuyBtn.transform.position;

        MainController.Instance.NavigateTo("StoreEV", true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsActive)
        {
            return;
        }

        // Checked before CurNumberStep, so from 100000 upward the target is not updated. Font size
        // 20 is applied with the label, here and in SetTar, and nothing restores it if the count
        // drops below the threshold.
        if (UserModel.Instance.EVCount >= 100000)
        {
            // Comparing with the localized string each frame means the text and font size are
            // written only when the label is not already showing it.
            if (CurText != null && CurText.text != Language.LanguageService.Instance.GetFromFile("Common", "Permanent", "Permanent"))
            {
                CurText.text = Language.LanguageService.Instance.GetFromFile("Common", "Permanent", "Permanent");
                CurText.fontSize = 20;
            }
            
        }else if (CurNumberStep != null)
        {
            if (CurNumberStep.tarNumber != UserModel.Instance.EVCount)
            {
                CurNumberStep.tarNumber = UserModel.Instance.EVCount;
            }
        }
        else if (CurText != null)
        {
            if (CurText.text != UserModel.Instance.EVCount.ToString())
            {
                CurText.text = UserModel.Instance.EVCount.NormalChipString();
            }

        }
    }
}
