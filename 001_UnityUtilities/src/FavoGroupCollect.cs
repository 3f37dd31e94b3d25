using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One saved favo group: its cards and whether its completion reward was taken.
/// </summary>
[Serializable]
public class FavoGroupCollect
{
    [XmlAttribute]
    public int Group;
    [XmlAttribute]
    public bool IsReward;
    [XmlElement]
    public List<FavoCollect> FavoCollect;

    public int CompleteCount
    {
        get { return FavoCollect.FindAll(c => c.Count > 0).Count; }
    }

    public bool IsComplete
    {
        get { return CompleteCount == FavoCollect.Count; }
    }
}

/// <summary>
/// One card: how many are held and when the first came.
/// </summary>
[Serializable]
public class FavoCollect
{
    [XmlAttribute]
    public int Id;
    [XmlAttribute]
    public int Count;
    [XmlAttribute]
    public DateTime UnLockTime;
}
