namespace UnityUtilities.Models
{
    /// <summary>
    /// Settings for IAPManager.Initialize.
    /// </summary>
    public class IAPSettings
    {
        public bool SandboxEnabled;
        public string GooglePublicKey;
        public MarketProduct[] Products;
    }
}
