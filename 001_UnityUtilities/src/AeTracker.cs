/*
 * Queues analytics events as request URLs and sends them one at a time from a Unity component.
 * Each static event method builds a query string with TrackingParameter.Build and appends
 * "root/path?query" to AeTrackerModel.Instance.TrackingCmdList. Update, driven by the component,
 * takes the head of that list whenever no request is in flight and hands it to
 * Http.DownloadStringAsync. The completion callback either drops the URL or re-queues it at the
 * tail and starts a back-off. On quit, the in-flight URL goes back to the head before the model is
 * saved, while RefreshPayReissue skips the queue and reports server-listed orders through
 * OnPayReissue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AeTracker : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened AeTracker component.
    /// </summary>
    public static AeTracker Instance;

    /// <summary>
    /// While true, Update clears the pending list every frame before it would dequeue, so queued
    /// events are discarded instead of sent.
    /// </summary>
    public static bool IsTest = false;

    public static string OfficialStore = "GooglePlay";

    /// <summary>
    /// Starts as a no-op so RefreshPayReissue can invoke it with no subscriber; that caller passes
    /// the two elements of a reissue entry and a count of 1.
    /// </summary>
    public static Action<string, string, int> OnPayReissue = (a, b, c) => {  };

    #region Serialized data

    private const string SavedPath = "__trackingdata";

    #endregion

    #region API Path

    /// <summary>
    /// Base of every queued event URL, combined as root/path?query by the event methods.
    /// </summary>
    private const string ApiRoot = "http://stats.example/v1";

    /// <summary>
    /// Base for the reissue request, which is sent directly and never enters the queue.
    /// </summary>
    private const string ReissueRoot = "http://stats.example";

    #endregion

    #region Cmd Setting

    private const string Guest = "guest";

    private const string LoginPath = "Login";

    private const string UserInfoPath = "UserInfo";

    private const string PayPath = "Pay";

    private const string CoinItemPath = "CoinItem";

    private const string PayReissuePath = "PayReissue";

    #endregion

    #region Track data

    /// <summary>
    /// Currency name UserModel's bonus methods pass to GetCurrency, so it becomes the first field
    /// of the GainCoin value.
    /// </summary>
    public const string Chips = "Chips";

    public const string Trainer = "Trainer";

    /// <summary>
    /// Counted in seconds because Update decrements the wait with unscaled frame time; pausing or
    /// changing the time scale does not stretch it.
    /// </summary>
    private const int FailedWaitTimeInterval = 60;

    private static bool _initialized;
    /// <summary>
    /// The URL awaiting a response; while it is non-null Update starts no other request, so at most
    /// one send is in flight.
    /// </summary>
    private static string _currentTrackingCmd;
    /// <summary>
    /// Set by Initialize and sent as the Version parameter, so events built before Initialize runs
    /// read it unset.
    /// </summary>
    private static string _version;
    /// <summary>
    /// Remaining back-off in seconds after a failed send; nothing is sent while it is positive.
    /// </summary>
    private static float _failedWaitTime;

    #endregion


    protected void Awake()
    {
        // Every static method works on static fields, so this reference is the only per-component
        // state kept.
        AeTracker.Instance = this;
    }

    
    protected void Start()
    {
        // Initialize returns early once done, so if something else initialized first with another
        // version, this fixed string is ignored.
        AeTracker.Initialize("1.0.0");
    }

    /// <summary>
    /// Idempotent: the first call loads stored data and fixes the version for the rest of the
    /// session; later calls do nothing.
    /// </summary>
    public static void Initialize(string version)
    {
        if (_initialized)
        {
            return;
        }

        AeTracker.Load();

        _version = version;
        // Set last, so a repeated call after this point skips both the load and the version
        // change.
        _initialized = true;
        UnityUtilities.Debugger.Debug("#### AeTracker initialized.");
    }

    private static void Load()
    {
        try
        {
        }
        catch (Exception ex)
        {
            AeTrackerModel.Instance.Intial();

            UnityUtilities.Debugger.Debug(string.Format("#### Track data load failed by {0}.", ex.Message));
        }
    }

    /// <summary>
    /// Inserting the in-flight URL at index 0 means a send cut off by quitting is the first retried
    /// next session; exceptions are only logged, so a failed save loses the queue silently.
    /// </summary>
    private static void Save()
    {
        try
        {
            if (_currentTrackingCmd != null)
            {
                AeTrackerModel.Instance.TrackingCmdList.Insert(0, _currentTrackingCmd);
            }

            AeTrackerModel.Instance.Save();
        }
        catch (Exception ex)
        {
            UnityUtilities.Debugger.Debug(string.Format("#### Track data save failed by {0}.", ex.Message));
        }
    }
    
    void OnApplicationQuit()
    {
        // The only place Save is called, so events queued in a session reach storage only on a
        // normal application quit.
        AeTracker.Save();
    }

    void Update()
    {
        // When offline, the back-off timer is not decremented either, so any remaining wait
        // resumes once the network returns.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UnityUtilities.Debugger.Debug("#### AeTracker NetworkReachability.NotReachable.");
            return;
        }

        // Example: after a failure the wait is 60; at 60 frames per second about 3600 frames pass
        // before the next send is tried.
        if (_failedWaitTime > 0)
        {
            _failedWaitTime -= Time.unscaledDeltaTime;
            UnityUtilities.Debugger.Debug("#### AeTracker NetworkReachability.NotReachable.");
            return;
        }

        // test mode, delete trackingCmdList
        if (AeTracker.IsTest)
        {
            AeTrackerModel.Instance.TrackingCmdList.Clear();
        }

        // Starting a send only when nothing is in flight keeps requests strictly sequential; a
        // null list or an empty queue leaves the frame idle.
        if (_currentTrackingCmd == null && AeTrackerModel.Instance.TrackingCmdList != null && AeTrackerModel.Instance.TrackingCmdList.Count > 0)
        {
            _currentTrackingCmd = AeTrackerModel.Instance.TrackingCmdList[0];
            // Removed before sending, so until the callback or Save puts it back the URL exists
            // only in _currentTrackingCmd.
            AeTrackerModel.Instance.TrackingCmdList.RemoveAt(0);

            // A null entry in the list is consumed here without being sent.
            if (_currentTrackingCmd != null)
            {
                Http.DownloadStringAsync(_currentTrackingCmd, OnTrackingDataSendCompleted, null, null);
            }
        }
    }

    /// <summary>
    /// Invoked by Http when the request finishes; clearing _currentTrackingCmd on either path lets
    /// the next Update start the following send.
    /// </summary>
    private void OnTrackingDataSendCompleted(Exception error, string content)
    {
        if (error == null)
        {
            _currentTrackingCmd = null;
        }
        else
        {
            // Starts the back-off that Update counts down before any further request, whatever the
            // cause of the error.
            _failedWaitTime = FailedWaitTimeInterval;
            // Re-queued at the tail, so events queued meanwhile go out first and the server may
            // receive events out of their original order.
            AeTrackerModel.Instance.TrackingCmdList.Add(_currentTrackingCmd);
            _currentTrackingCmd = null;
        }
    }

    /// <summary>
    /// Queues a session-start event with device and user details; the account is always the guest
    /// type with an empty account name.
    /// </summary>
    public static void Login()
    {
        var parameters = new List<TrackingParameter>();
        parameters.Add(new TrackingParameter("AccountType", Guest));
        parameters.Add(new TrackingParameter("AccountName", string.Empty));

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            // ChannelId is added only when an install referrer was recorded, so an empty referrer
            // omits the parameter rather than sending it blank.
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        parameters.Add(new TrackingParameter("Country", UserModel.Instance.Country));
        parameters.Add(new TrackingParameter("Lang", Application.systemLanguage.ToString()));
        parameters.Add(new TrackingParameter("Brand", SystemInfo.deviceModel));
        parameters.Add(new TrackingParameter("OsVersion", SystemInfo.operatingSystem));
        // Formats the screen size as width x height, e.g. a 1920 by 1080 screen gives "1920x1080".
        parameters.Add(new TrackingParameter("Resolution", string.Format("{0}x{1}", Screen.currentResolution.width, Screen.currentResolution.height)));
        parameters.Add(new TrackingParameter("Version", _version));
        // Sends UserModel's DataID, which Intial sets to a new GUID string for a fresh record.
        parameters.Add(new TrackingParameter("UserName", UserModel.Instance.DataID));
        parameters.Add(new TrackingParameter("Level", UserModel.Instance.Level.ToString()));
        string parameterString = TrackingParameter.Build(parameters);

        // With LoginPath this yields ApiRoot + "/Login?" + the built query string; nothing is sent
        // until Update dequeues it.
        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, LoginPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// Queued by UserModel.ExpAdd once per level gained, so a multi-level gain queues several of
    /// these events.
    /// </summary>
    public static void UserInfo()
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("UserName", UserModel.Instance.DataID),
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };
        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, UserInfoPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// The Item value packs name, amount and resulting balance with colons, e.g. "Sword", 2, 5
    /// gives "Sword:2:5".
    /// </summary>
    public static void PayItem(string payType, string orderId, string itemId, string itemName, long amount, long balance)
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("OrderId", orderId),
            new TrackingParameter("PayType", payType),
            new TrackingParameter("GoodsId", itemId),
            new TrackingParameter("Item", string.Format("{0}:{1}:{2}", itemName, amount, balance)),
            new TrackingParameter("AccountType", Guest), 
            new TrackingParameter("Country", UserModel.Instance.Country),
            new TrackingParameter("Lang", Application.systemLanguage.ToString()),    
            new TrackingParameter("Version", _version),
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, PayPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// Shares PayPath with PayItem and differs only in using a Coin key in place of Item.
    /// </summary>
    public static void PayCurrency(string payType, string orderId, string currencyId, string currencyType, string currencyName, long amount, long balance)
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("OrderId", orderId),
            new TrackingParameter("PayType", payType),
            new TrackingParameter("GoodsId", currencyId),
            new TrackingParameter("Coin", string.Format("{0}:{1}:{2}", currencyType + currencyName, amount, balance)),
            new TrackingParameter("AccountType", Guest), 
            new TrackingParameter("Country", UserModel.Instance.Country),
            new TrackingParameter("Lang", Application.systemLanguage.ToString()),    
            new TrackingParameter("Version", _version),
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, PayPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// Sends to the same path as ConsumeItem, GetCurrency and ConsumeCurrency; the server can tell
    /// them apart only by the GainItem, LostItem, GainCoin or LostCoin key.
    /// </summary>
    public static void GetItem(string itemName, long amount, long balance, string reason)
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("GainItem", string.Format("{0}:{1}:{2}", itemName, amount, balance)),
            new TrackingParameter("GainReason", reason),
            new TrackingParameter("AccountType", Guest), 
            new TrackingParameter("Country", UserModel.Instance.Country),
            new TrackingParameter("Lang", Application.systemLanguage.ToString()),    
            new TrackingParameter("Version", _version),
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            // Unlike Login, ChannelId is appended after Level here, at the end of the list.
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, CoinItemPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// Also called by RefreshPayReissue to log each reissued order as a lost item with amount 1 and
    /// balance 0.
    /// </summary>
    public static void ConsumeItem(string itemName, long amount, long balance, string reason)
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("LostItem", string.Format("{0}:{1}:{2}", itemName, amount, balance)),
            new TrackingParameter("LostReason", reason),
            new TrackingParameter("AccountType", Guest), 
            new TrackingParameter("Country", UserModel.Instance.Country),
            new TrackingParameter("Lang", Application.systemLanguage.ToString()),    
            new TrackingParameter("Version", _version), 
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, CoinItemPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// UserModel's chip bonuses call this with the Chips name and the balance after the grant.
    /// </summary>
    public static void GetCurrency(string currencyName, long amount, long balance, string reason)
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("GainCoin", string.Format("{0}:{1}:{2}", currencyName, amount, balance)),
            new TrackingParameter("GainReason", reason),
            new TrackingParameter("AccountType", Guest), 
            new TrackingParameter("Country", UserModel.Instance.Country),
            new TrackingParameter("Lang", Application.systemLanguage.ToString()),    
            new TrackingParameter("Version", _version), 
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, CoinItemPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    /// <summary>
    /// Mirrors GetCurrency with LostCoin and LostReason keys, so only the key names distinguish a
    /// spend from a gain.
    /// </summary>
    public static void ConsumeCurrency(string currencyName, long amount, long balance, string reason)
    {
        var parameters = new List<TrackingParameter>()
        {
            new TrackingParameter("LostCoin", string.Format("{0}:{1}:{2}", currencyName, amount, balance)),
            new TrackingParameter("LostReason", reason),
            new TrackingParameter("AccountType", Guest), 
            new TrackingParameter("Country", UserModel.Instance.Country),
            new TrackingParameter("Lang", Application.systemLanguage.ToString()),    
            new TrackingParameter("Version", _version),
            new TrackingParameter("Level", UserModel.Instance.Level.ToString())
        };

        if (!string.IsNullOrEmpty(UserModel.Instance.InstallReferrer))
        {
            parameters.Add(new TrackingParameter("ChannelId", UserModel.Instance.InstallReferrer));
        }

        string parameterString = TrackingParameter.Build(parameters);

        string cmd = string.Format("{0}/{1}?{2}", ApiRoot, CoinItemPath, parameterString);
        AeTrackerModel.Instance.TrackingCmdList.Add(cmd);
    }

    #region Pay Reissue

    /// <summary>
    /// Sends a direct request with no custom parameters and is not retried on failure; the callback
    /// only logs errors and fires no event for them.
    /// </summary>
    public static void RefreshPayReissue()
    {
        string parameterString = TrackingParameter.Build(null);

        string cmd = string.Format("{0}/{1}?{2}", ReissueRoot, PayReissuePath, parameterString);
        Http.DownloadStringAsync(cmd,
            (error, content) => 
            {
                if (error == null)
                {
                    try
                    {
                        var result1 = UnityUtilities.Json.JsonConverter.DeserializeObject<UnityUtilities.Json.JsonObject>(content);
                        // The response must be a JSON object whose "Reissue" value is an array of
                        // two-element arrays; any parse exception lands in the catch below.
                        if (result1["Reissue"] != null)
                        {
                            var list = UnityUtilities.Json.JsonConverter.DeserializeObject<UnityUtilities.Json.JsonArray>(result1["Reissue"].ToString());
                            if (list != null)
                            {
                                // A failure part-way through the loop leaves earlier entries
                                // already reported, because each handler runs as soon as its entry
                                // is read.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    var orderInfo = UnityUtilities.Json.JsonConverter.DeserializeObject<UnityUtilities.Json.JsonArray>(list[i].ToString());
                                    // Entries without exactly two elements are skipped silently.
                                    if (orderInfo != null && orderInfo.Count == 2)
                                    {
                                        // Subscribers receive the two elements as strings, with 1
                                        // as the count.
                                        AeTracker.OnPayReissue(orderInfo[0].ToString(), orderInfo[1].ToString(), 1);
                                        UnityUtilities.Debugger.Debug("#### OnPayReissue =>" + orderInfo[0].ToString() + orderInfo[1].ToString());

                                        // Queues the reissue through the normal tracking queue,
                                        // with the first element appended to "Reissue" as the item
                                        // name.
                                        AeTracker.ConsumeItem("Reissue" + orderInfo[0], 1, 0, "Reissue");
                                    }
                                }
                            }
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        UnityUtilities.Debugger.Debug("#### Refresh pay reissue failed by " + ex.Message);
                    }
                }
                else
                {
                    UnityUtilities.Debugger.Debug("#### Refresh pay reissue failed by " + error.Message);
                }
           }, null, null);
    }

    #endregion

}
