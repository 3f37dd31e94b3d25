/*
 * Shows one favo item in a sell panel and lets the player trade spare copies for chips. Refresh
 * reads the item at Index from FavoItemsControllers' shared list, copies its sprites, writes
 * locked or unlocked text, and prices the sell button by the item's star level. OnLeft and OnRight
 * move Index and redraw. OnSell pays out, lowers the shared count and redraws.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Xml.Serialization;


public class FavoSell : MonoBehaviour
{
  /// <summary>
  /// Position in FavoItemsControllers.Instance.FavoItemList, set before Refresh and moved by OnLeft
  /// and OnRight.
  /// </summary>
  public int Index;
  public FavoItem CurFavoItem;
  public Text NameTex;
  public Image IconBg;
  public Image Icon;
  public GameObject CountBgGo;
  public Text CountText;
  public Text DateText;
  public Button SellBtn;
  public Button_Press SellButton_Press;
  public Button_Release SellButton_Release;
  public Text SellTex;
  public Image ChipIcon;
  public Text ChipTex;
  /// <summary>
  /// Chips paid per sale, set by Refresh and zero while selling is disabled.
  /// </summary>
  public int ChipAmount;
  public Button LeftBtn;
  public Button RightBtn;

  void Awake()
  {

  }
  void Start()
  {

  }

  public void Refresh()
  {
    // An out-of-range Index falls back to the first item, but Index itself is left unchanged, so
    // LeftRightBtnRefresh still works from the out-of-range value.
    if (Index >= 0 && Index < FavoItemsControllers.Instance.FavoItemList.Count)
    {
      CurFavoItem = FavoItemsControllers.Instance.FavoItemList[Index];
    }
    else
    {
      CurFavoItem = FavoItemsControllers.Instance.FavoItemList[0];
    }
    // A count of zero or less means the item is not collected yet: the name is grayed and the
    // count badge and unlock date are hidden.
    if (CurFavoItem.CurFavoCollect.Count <= 0)
    {
      NameTex.text = Language.LanguageService.Instance.GetFromFile("Favo", "FavoItem" + CurFavoItem.CurFavoCollect.Id);
      NameTex.color = Color.gray;

      IconBg.sprite = CurFavoItem.IconBg.sprite;
      Icon.sprite = CurFavoItem.Icon.sprite;
      Icon.material = CurFavoItem.Icon.material;

      CountBgGo.gameObject.SetActive(false);
      CountText.text = CurFavoItem.CurFavoCollect.Count.ToString();
      DateText.gameObject.SetActive(false);
    }
    else
    {
      NameTex.text = Language.LanguageService.Instance.GetFromFile("Favo", "FavoItem" + CurFavoItem.CurFavoCollect.Id);
      // Channels are given on a 0–255 scale and divided by 255 to get Unity's 0–1 range.
      NameTex.color = new Color(242, 26, 255, 255) / 255f;

      IconBg.sprite = CurFavoItem.IconBg.sprite;
      Icon.sprite = CurFavoItem.Icon.sprite;
      Icon.material = CurFavoItem.Icon.material;

      CountBgGo.gameObject.SetActive(true);
      CountText.text = CurFavoItem.CurFavoCollect.Count.ToString();
      DateText.gameObject.SetActive(true);
      DateText.text = Language.LanguageService.Instance.GetFromFile("Favo", "Unlocked","Unlocked") + CurFavoItem.CurFavoCollect.UnLockTime.ToString("dd/MM/yyyy");

    }

    // Selling needs at least two copies so one always stays; with one copy or none the button is
    // grayed and made non-interactive, and the chip reward is hidden.
    if (CurFavoItem.CurFavoCollect.Count <= 1)
    {
      SellBtn.image.material = FavoItemsControllers.Instance.GrayMaterial;
      SellBtn.interactable = false;
      SellButton_Press.IsEnable = false;
      SellButton_Release.IsEnable = false;

      // The label's height depends on whether the chip icon and amount are shown with it.
      SellTex.transform.localPosition = new Vector3(0, -6.8f, 0f);
      ChipIcon.gameObject.SetActive(false);
      ChipTex.gameObject.SetActive(false);

      ChipAmount = 0;
    }
    else
    {
      SellBtn.image.material = null;
      SellBtn.interactable = true;
      SellButton_Press.IsEnable = true;
      SellButton_Release.IsEnable = false;

      SellTex.transform.localPosition = new Vector3(0, 9.9f, 0f);
      ChipIcon.gameObject.SetActive(true);
      ChipTex.gameObject.SetActive(true);
      // The reward comes from config for star levels 0 to 4; any other star value matches no case
      // and keeps the ChipAmount from the previous Refresh.
      switch (CurFavoItem.CurFavo.Star)
      {
        case 0:
          ChipAmount = ConfigSettingModel.Instance.FavoReward.Star0Reward;
          break;
        case 1:
          ChipAmount = ConfigSettingModel.Instance.FavoReward.Star1Reward;
          break;
        case 2:
          ChipAmount = ConfigSettingModel.Instance.FavoReward.Star2Reward;
          break;
        case 3:
          ChipAmount = ConfigSettingModel.Instance.FavoReward.Star3Reward;
          break;
        case 4:
          ChipAmount = ConfigSettingModel.Instance.FavoReward.Star4Reward;
          break;
      }
      ChipTex.text = ChipAmount.ToString();
    }


    LeftRightBtnRefresh();
  }

  public void OnSell()
  {
    // Same two-copy rule as Refresh, so the last copy cannot be sold even if the button is
    // pressed.
    if (CurFavoItem.CurFavoCollect.Count > 1)
    {
      UserModel.Instance.Chip += ChipAmount;
      if (TrackingChipBe.Instance != null)
      {
        TrackingChipBe.Instance.GetCurrency("Chips", ChipAmount, UserModel.Instance.Chip, "Favo_" + CurFavoItem.CurFavoCollect.Id + "_" + NameTex.text + "_1");
      }
      // Count drops before Refresh so the redraw sees the new value; going from 2 to 1 disables
      // the button and zeroes ChipAmount.
      CurFavoItem.CurFavoCollect.Count--;
      Refresh();
      CurFavoItem.RefreshCount();
      // Outside a running game, betting on the bottom bar is re-enabled and Bet(1) is called after
      // the chip gain.
      if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayBottomBe!=null && GamePlayBaseControllers.InstanceBase.IsNotGaming())
      {
        GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
		GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
      }
    }
  }

  /// <summary>
  /// Steps back and wraps to the last item below zero; with 5 items, Index 0 becomes 4.
  /// </summary>
  public void OnLeft()
  {
    Index--;
    if (Index < 0)
    {
      Index = FavoItemsControllers.Instance.FavoItemList.Count - 1;
    }
    Refresh();
  }

  /// <summary>
  /// Steps forward and wraps to zero past the end; with 5 items, Index 4 becomes 0.
  /// </summary>
  public void OnRight()
  {
    Index++;
    if (Index > FavoItemsControllers.Instance.FavoItemList.Count - 1)
    {
      Index = 0;
    }
    Refresh();
  }

  /// <summary>
  /// Hides the left arrow at or before the first item and the right arrow at or after the last;
  /// with 5 items, Index 4 hides only the right arrow.
  /// </summary>
  public void LeftRightBtnRefresh()
  {
    if (Index <= 0)
    {
      LeftBtn.gameObject.SetActive(false);
    }
    else
    {
      LeftBtn.gameObject.SetActive(true);
    }

    if (Index >= FavoItemsControllers.Instance.FavoItemList.Count - 1)
    {
      RightBtn.gameObject.SetActive(false);
    }
    else
    {
      RightBtn.gameObject.SetActive(true);
    }
  }

  //点击Close按钮
  public void Close()
  {

    gameObject.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {

  }
}
