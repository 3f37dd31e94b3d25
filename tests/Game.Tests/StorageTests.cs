/*
 * Checks that Storage saves a model and reloads it with its energy, card count and unlock time
 * intact. It also checks that a stream round-trips exactly and that setting null clears a stored
 * value.
 */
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
        // The stored string under root/__FavoModel has no FavoEnergy text, yet the reload below
        // still returns 7.
        Assert.DoesNotContain("FavoEnergy", PlayerPrefs.GetString(Path.Combine(root, "__FavoModel")));

        FavoModel loaded = new Storage(root).Get<FavoModel>("__FavoModel");
        FavoCollect card = loaded.FavoGroupCollectGet(3).FavoCollect[0];
        Assert.Equal(7, loaded.FavoEnergy);
        Assert.Equal(1, card.Count);
        Assert.Equal(saved.FavoGroupCollectGet(3).FavoCollect[0].UnLockTime, card.UnLockTime);
    }

    [Fact]
    public void StreamsComeBackByteForByteAndANullClearsTheValue()
    {
        Storage storage = new Storage("t" + Guid.NewGuid().ToString("N"));
        // Arbitrary bytes must come back unchanged.
        byte[] bytes = { 0xFF, 0x00, 0xC3, 0x28, 0x80 };
        storage.Set("stream", new MemoryStream(bytes));
        Assert.Equal(bytes, storage.Get<MemoryStream>("stream").ToArray());
        storage.Set("model", new FavoModel());
        // Setting null replaces the stored model, so Get then returns null.
        storage.Set<FavoModel>("model", null);
        Assert.Null(storage.Get<FavoModel>("model"));
    }
}
