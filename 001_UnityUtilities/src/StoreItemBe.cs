/*
 * Fills one store row from a StoreItem config and its market product, and starts an in-app
 * purchase when Buy is called. Intial must run before Buy, because Buy reads the product that
 * Intial stores. The best-value and most-popular flags choose the background, the tag icon and the
 * bonus colours. The row's index decides whether the price gets a dollar sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreItemBe : MonoBehaviour
{
    /// <summary>
    /// Position of this row in the sorted store list, compared with the length of MainController's
    /// IAP product array.
    /// </summary>
    private int Index = 0;

    private StoreItem StoreItem;
    private UnityUtilities.Models.MarketProduct CurMarketProduct;

    public Sprite bg_normal;
    public Sprite bg_tag;

    public Image bg;

    public Sprite TagIcon_BestValue;
    public Sprite TagIcon_MostPopular;
    public Image TagIcon;

    public Text IntialAmoutTex;

    public GameObject FreeAmount;

    public Sprite FreeAmountBg_Normal;
    public Sprite FreeAmountBg_Tag;
    public Image FreeAmountBg;

    public Text FreeAmountTop;
    public Text FreeAmountBottom;

    /// <summary>
    /// The colour (180, 45, 68) on a 0–255 scale, divided by 255 because Unity colours use 0–1
    /// channels; applied to the bonus texts only on tagged rows.
    /// </summary>
    private Color FreeAmountTagColor = new Color(180.0f / 255.0f, 45.0f / 255.0f, 68.0f / 255.0f, 255.0f / 255.0f);

    public Text AmountTex;

    public Text PriceTex;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }


    #region 初始化项目
    /// <summary>
    /// 初始化项目
    /// </summary>
    public void Intial(int inIndex, StoreItem inStoreItem, UnityUtilities.Models.MarketProduct inMarketProduct)
    {   //初始化数据      
        Index = inIndex;
        this.StoreItem = inStoreItem;
        CurMarketProduct = inMarketProduct;

        // A row counts as tagged if either flag is set; the same test is repeated below for the
        // bonus background and the text colour.
        if (this.StoreItem.IsBestValue || this.StoreItem.IsMostPopular)
        {
            bg.sprite = bg_tag;
        }
        else
        {
            bg.sprite = bg_normal;
        }

        // Best value is checked first, so a row with both flags shows the best-value icon.
        if (this.StoreItem.IsBestValue)
        {
            TagIcon.sprite = TagIcon_BestValue;

            TagIcon.gameObject.SetActive(true);
        }
        else if (this.StoreItem.IsMostPopular)
        {
            TagIcon.sprite = TagIcon_MostPopular;

            TagIcon.gameObject.SetActive(true);
        }
        else
        {
            // The sprite is still assigned on untagged rows, but the icon object is hidden.
            TagIcon.sprite = TagIcon_MostPopular;

            TagIcon.gameObject.SetActive(false);
        }

        //显示初始数值
        if (this.StoreItem.IntialAmount != 0)
        {
            // N0 adds group separators and no decimals, e.g. 1500000 becomes "1,500,000" in an
            // English culture.
            IntialAmoutTex.text = this.StoreItem.IntialAmount.ToString("N0");
        }
        else
        {
            // An IntialAmount of 0 means none is configured, so the final Amount is shown in its
            // place.
            IntialAmoutTex.text = this.StoreItem.Amount.ToString("N0");
        }

        //显示免费数目
        FreeAmount.gameObject.SetActive(true);

        if (this.StoreItem.IsBestValue || this.StoreItem.IsMostPopular)
        {
            FreeAmountBg.sprite = FreeAmountBg_Tag;
        }
        else
        {
            FreeAmountBg.sprite = FreeAmountBg_Normal;
        }

        // FreeAmount is a fraction: 0.25 becomes 25 and is shown as "+25%"; f0 rounds to a whole
        // number.
        FreeAmountTop.text = "+"+(this.StoreItem.FreeAmount * 100).ToString("f0")+ "%";

        // Untagged rows are not given a colour here, so they keep whatever colour the text already
        // has.
        if (this.StoreItem.IsBestValue || this.StoreItem.IsMostPopular)
        {
            FreeAmountTop.color = FreeAmountTagColor;
            FreeAmountBottom.color = FreeAmountTagColor;
        }

        //金额
        AmountTex.text = this.StoreItem.Amount.ToString("N0");

        //价格
        PriceTex.text = this.StoreItem.Price.ToString();

        //项目列表 index从0开始
        if (Index < MainController.Instance.IAPProducts.Length)
        {
            // The plain price set just above stays if this branch is skipped or throws; exceptions
            // are only logged.
            try
            {

                PriceTex.text = "$" + this.StoreItem.Price.ToString();
            }
            catch(System.Exception e)
            {
                UnityUtilities.Debugger.Debug(e.Message.ToString());
            }
        }
    }
    #endregion


    #region 执行购买
    /// <summary>
    /// 执行购买
    /// </summary>
    public void Buy()
    {
        // Clears the static selections on StoreEventControllers and the special-item key, so the
        // purchase result is not credited to a limited or special offer picked earlier.
        StoreEventControllers.CurLimitItem = null;
        StoreEventControllers.CurStoreItem = null;
        StoreEventControllers.CurStoreItemSpecial = null;
        UserModel.Instance.ItemSpecialKey = string.Empty;

        // Buys by the market product's Id, so Intial must have received a product for this row.
        UnityUtilities.IAPManager.Instance.Purchase(CurMarketProduct.Id, string.Empty);
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
    }
}
