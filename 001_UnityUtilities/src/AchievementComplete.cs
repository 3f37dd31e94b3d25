/*
 * Holds one achievement's Id and, for each of three goals, a completion flag and a reward flag;
 * XmlSerializer writes every field as an attribute, not a child element.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// Saved state of one achievement's three tiers (AchievementModel.AchievementComplete).
/// </summary>
[Serializable]
public class AchievementComplete
{
    [XmlAttribute]
    public string Id;
    [XmlAttribute]
    public bool Goal1IsComplete;
    [XmlAttribute]
    public bool Goal1IsReward;
    [XmlAttribute]
    public bool Goal2IsComplete;
    [XmlAttribute]
    public bool Goal2IsReward;
    [XmlAttribute]
    public bool Goal3IsComplete;
    [XmlAttribute]
    public bool Goal3IsReward;
}
