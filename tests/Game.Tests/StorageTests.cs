using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StorageTests
{
    [Fact]
    public void SavedModelSurvivesAReload()
    {
        string root = "t" + Guid.NewGuid().ToString("N");
        DateTime time = DateTime.Now;
        FavoGroupCollect saved = new FavoGroupCollect { Group = 3, IsReward = true, FavoCollect = new List<FavoCollect>() };
        saved.FavoCollect.Add(new FavoCollect { Id = 16, Count = 2, UnLockTime = time });
        saved.FavoCollect.Add(new FavoCollect { Id = 17 });
        Storage storage = new Storage(root);
        storage.Set("__Favo", saved);
        storage.Save();
        Assert.DoesNotContain("FavoCollect", PlayerPrefs.GetString(Path.Combine(root, "__Favo")));

        FavoGroupCollect loaded = new Storage(root).Get<FavoGroupCollect>("__Favo");
        Assert.True(loaded.IsReward);
        Assert.Equal(1, loaded.CompleteCount);
        Assert.Equal(2, loaded.FavoCollect[0].Count);
        Assert.Equal(time, loaded.FavoCollect[0].UnLockTime);
    }
}
