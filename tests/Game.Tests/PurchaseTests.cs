using UnityEngine;
using UnityEngine.Purchasing;
using UnityUtilities;
using UnityUtilities.Json;
using UnityUtilities.Models;
using Xunit;

[Collection("InProcess")]
public class PurchaseTests
{
    [Fact]
    public void StoreDeclinesPurchaseUntilTestCompletesIt()
    {
        // The game's own id, so the test holds whichever caller initialised the store first.
        const string id = "com.velsanor.videopoker.chips.10000";
        IAPManager.Initialize(new IAPSettings { Products = new[] { new MarketProduct { Id = id, GooglePlayProductId = id, Type = ProductType.Consumable } } });
        PlayerLoop.RunFrame();
        PurchaseFailureReason? failed = null;
        PurchaseEventArgs done = null;
        IAPManager.Instance.OnPurchaseFailed += (p, r) => failed = r;
        IAPManager.Instance.OnProcessPurchase += e => done = e;
        IAPManager.Instance.Purchase(id, string.Empty);
        PlayerLoop.RunFrame();
        Assert.Equal(PurchaseFailureReason.PaymentDeclined, failed);
        Assert.Null(done);
        StandInStore.ProcessPurchase(id, "GPA.1");
        Assert.Equal(id, done.purchasedProduct.definition.id);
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
