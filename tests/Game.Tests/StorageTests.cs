using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("InProcess")]
public class StorageTests
{
    [Fact]
    public void SavedModelSurvivesAReload()
    {
        string root = "t" + Guid.NewGuid().ToString("N");
        FavoModel saved = new FavoModel();
        saved.Intial();
        saved.FavoEnergy = 7;
        saved.FavoCollectAdd(3, 16);
        Storage storage = new Storage(root);
        storage.Set("__FavoModel", saved);
        storage.Save();
        Assert.DoesNotContain("FavoEnergy", PlayerPrefs.GetString(Path.Combine(root, "__FavoModel")));

        FavoModel loaded = new Storage(root).Get<FavoModel>("__FavoModel");
        FavoCollect card = loaded.FavoGroupCollectGet(3).FavoCollect[0];
        Assert.Equal(7, loaded.FavoEnergy);
        Assert.Equal(1, card.Count);
        Assert.Equal(saved.FavoGroupCollectGet(3).FavoCollect[0].UnLockTime, card.UnLockTime);
    }
}
