using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The saved favo collection: box energy, 20 groups of cards and the all-groups reward flag.
/// </summary>
[Serializable]
public class FavoModel
{
    [XmlElement]
    public int FavoEnergy;
    [XmlElement]
    public bool IsReward;
    [XmlElement]
    public List<FavoGroupCollect> FavoGroupCollect;

    /// <summary>
    /// The group that the latest FavoCollectAdd completed (not saved).
    /// </summary>
    public static FavoGroupCollect CurFavoGroupCollectComplete;

    private static FavoModel instance;

    public FavoModel()
    {
        instance = this;
    }

    public static FavoModel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MainController.Instance.Storage.Get<FavoModel>("__FavoModel");
            }
            if (instance == null)
            {
                instance = new FavoModel();
                instance.Intial();
            }
            return instance;
        }
    }

    public bool IsComplete
    {
        get { return FavoGroupCollect.TrueForAll(g => g.IsComplete); }
    }

    /// <summary>
    /// No energy and one empty entry per configured card, grouped as in the config.
    /// </summary>
    public void Intial()
    {
        FavoEnergy = 0;
        IsReward = false;
        FavoGroupCollect = new List<FavoGroupCollect>();
        foreach (Favo favo in ConfigSettingModel.Instance.Favos.Favo)
        {
            FavoGroupCollect group = FavoGroupCollectGet(favo.Group);
            if (group == null)
            {
                group = new FavoGroupCollect { Group = favo.Group, FavoCollect = new List<FavoCollect>() };
                FavoGroupCollect.Add(group);
            }
            group.FavoCollect.Add(new FavoCollect { Id = favo.Id });
        }
    }

    public void Save()
    {
        MainController.Instance.Storage.Set("__FavoModel", Instance);
        MainController.Instance.Storage.Save();
    }

    public FavoGroupCollect FavoGroupCollectGet(int group)
    {
        return FavoGroupCollect.Find(g => g.Group == group);
    }

    /// <summary>
    /// Adds one card; returns 1 when this card completes its group (then the group becomes
    /// CurFavoGroupCollectComplete), else 0.
    /// </summary>
    public int FavoCollectAdd(int group, int id)
    {
        FavoGroupCollect groupCollect = FavoGroupCollectGet(group);
        bool wasComplete = groupCollect.IsComplete;
        FavoCollect collect = groupCollect.FavoCollect.Find(c => c.Id == id);
        if (collect.Count == 0)
        {
            collect.UnLockTime = TimeManager.Instance.Now();
        }
        collect.Count++;
        if (wasComplete || !groupCollect.IsComplete)
        {
            return 0;
        }
        CurFavoGroupCollectComplete = groupCollect;
        return 1;
    }
}
