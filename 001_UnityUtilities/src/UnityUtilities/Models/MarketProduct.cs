using UnityEngine.Purchasing;

namespace UnityUtilities.Models
{
    /// <summary>
    /// An in-app product: the game's id and the id registered with each store.
    /// </summary>
    public class MarketProduct
    {
        public string Id;
        public string GooglePlayProductId;
        public string AmazonProductId;
        public string IosStoreProductId;
        public string WindowsStoreProductId;
        public ProductType Type;
    }
}
