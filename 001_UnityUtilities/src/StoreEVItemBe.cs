/*
 * Fills one row of the trainer store list from a store entry and its market product, and buys that
 * product when Buy runs. Intial must come first, since Buy reads the product it stores.
 */
using DG.Tweening;
using Language;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities.Models;

using UnityUtilities;

public class StoreEVItemBe : MonoBehaviour
{
    int Index;
    StoreItem StoreItem;
    MarketProduct CurMarketProduct;
    public Sprite bg_normal;
    public Sprite bg_tag;
    public Image bg;
    public Sprite TagIcon_BestValue;
    public Sprite TagIcon_MostPopular;
    public Image TagIcon;

    public Text AmountTex;
    public Text PriceTex;

    // Use this for initialization
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }


    #region Public Method---------------------------------
    public void Intial(int inIndex, StoreItem inStoreItem, MarketProduct inMarketProduct)
    {
        Index = inIndex;
        StoreItem = inStoreItem;
        CurMarketProduct = inMarketProduct;
        // Either tag gives the row the tagged background. When both are set, the Best Value icon
        // wins.
        if (StoreItem.IsBestValue || StoreItem.IsMostPopular)
        {
            bg.sprite = bg_tag;
        }
        else
        {
            bg.sprite = bg_normal;
        }

        if (StoreItem.IsBestValue)
        {
            TagIcon.sprite = TagIcon_BestValue;
            TagIcon.gameObject.SetActive(true);
        }
        else if (StoreItem.IsMostPopular)
        {
            TagIcon.sprite = TagIcon_MostPopular;
            TagIcon.gameObject.SetActive(true);
        }
        else
        {
            // Untagged rows hide the icon, so the sprite assigned here is not seen.
            TagIcon.sprite = TagIcon_MostPopular;
            TagIcon.gameObject.SetActive(false);
        }

        // The amount is shown with group separators and no decimals. At 100,000 or more, the
        // localized PERMANENT text replaces it.
        AmountTex.text = StoreItem.Amount.ToString("N0");
        if (StoreItem.Amount >= 100000)
        {
            AmountTex.text = LanguageService.Instance.GetFromFile("Common", "PERMANENT", "PERMANENT");
        }
        PriceTex.text = StoreItem.Price.ToString();
        // The dollar sign is added only for rows whose index falls within the IAP product array;
        // other rows show the bare price. An exception here is logged and leaves the bare price.
        if (Index < MainController.Instance.IAPProducts.Length)
        {
            try
            {
                PriceTex.text = "$" + StoreItem.Price.ToString();
            }
            catch (Exception ex)
            {
                Debugger.Debug(ex.Message.ToString());
            }
        }

    }

    public void Buy()
    {
        // The three static store selections are cleared before the purchase of this row's product
        // id starts.
        StoreEventControllers.CurLimitItem = null;
        StoreEventControllers.CurStoreItem = null;
        StoreEventControllers.CurStoreItemSpecial = null;
        UnityUtilities.IAPManager.Instance.Purchase(CurMarketProduct.Id, string.Empty);
    }
    #endregion
    #region Event---------------------------------

    #endregion



    // Update is called once per frame
    void Update()
    {

    }
}
