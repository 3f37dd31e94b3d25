/*
 * Root settings object for XmlSerializer: each field maps to a child element with the same name,
 * and Modes gathers repeated Modes elements into a list with no wrapping element.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

[Serializable]
public class ConfigSetting
{
    [XmlElement]
    public Common Common;
    [XmlElement]
    public Store Store;
    [XmlElement]
    public StoreEV StoreEV;
    [XmlElement]
    public Levels Levels;
    [XmlElement]
    public List<Modes> Modes;
    [XmlElement]
    public Achievement Achievement;
    [XmlElement]
    public FavoEnergy FavoEnergy;
    [XmlElement]
    public FavoReward FavoReward;
    [XmlElement]
    public FavoNotReward FavoNotReward;
    [XmlElement]
    public Favos Favos;
}
