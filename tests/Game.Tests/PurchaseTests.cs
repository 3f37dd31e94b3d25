using UnityEngine;
using UnityEngine.Purchasing;
using UnityUtilities;
using UnityUtilities.Json;
using UnityUtilities.Models;
using Xunit;

public class PurchaseTests
{
    [Fact]
    public void StoreDeclinesPurchaseUntilTestCompletesIt()
    {
        IAPManager.Initialize(new IAPSettings { Products = new[] { new MarketProduct { Id = "chips", GooglePlayProductId = "gp.chips", Type = ProductType.Consumable } } });
        PlayerLoop.RunFrame();
        PurchaseFailureReason? failed = null;
        PurchaseEventArgs done = null;
        IAPManager.Instance.OnPurchaseFailed += (p, r) => failed = r;
        IAPManager.Instance.OnProcessPurchase += e => done = e;
        IAPManager.Instance.Purchase("chips", string.Empty);
        PlayerLoop.RunFrame();
        Assert.Equal(PurchaseFailureReason.PaymentDeclined, failed);
        Assert.Null(done);
        StandInStore.ProcessPurchase("chips", "GPA.1");
        Assert.Equal("gp.chips", done.purchasedProduct.definition.storeSpecificId);
        Assert.Equal("GPA.1", done.purchasedProduct.transactionID);
    }

    [Fact]
    public void JsonReadsReissueList()
    {
        var result = JsonConverter.DeserializeObject<JsonObject>("{\"Reissue\":[[\"GPA.7\",\"chips\"]]}");
        var list = JsonConverter.DeserializeObject<JsonArray>(result["Reissue"].ToString());
        var order = JsonConverter.DeserializeObject<JsonArray>(list[0].ToString());
        Assert.Equal(1, list.Count);
        Assert.Equal("GPA.7chips", order[0].ToString() + order[1]);
    }
}
