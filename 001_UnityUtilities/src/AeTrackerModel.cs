/*
 * Keeps the unsent tracking URLs as one shared object, read from Storage under "__AeTrackerModel"
 * on first access, or created empty, and written back by Save.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Tracking URLs not yet sent, oldest first; saved so they survive a restart.
/// </summary>
[Serializable]
public class AeTrackerModel
{
    [XmlElement]
    public List<string> TrackingCmdList;

    private static AeTrackerModel instance;

    /// <summary>
    /// Every construction replaces the shared instance, so Instance returns the last object built.
    /// </summary>
    public AeTrackerModel()
    {
        instance = this;
    }

    public static AeTrackerModel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MainController.Instance.Storage.Get<AeTrackerModel>("__AeTrackerModel");
            }
            if (instance == null)
            {
                instance = new AeTrackerModel();
                // Intial is needed here: a bare constructor leaves TrackingCmdList null.
                instance.Intial();
            }
            return instance;
        }
    }

    public void Intial()
    {
        TrackingCmdList = new List<string>();
    }

    public void Save()
    {
        MainController.Instance.Storage.Set("__AeTrackerModel", Instance);
        MainController.Instance.Storage.Save();
    }
}
