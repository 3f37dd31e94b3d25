/*
 * Keeps chip gain and spend events in a list and sends them to AeTracker in batches, not one by
 * one. ConsumeCurrency and GetCurrency only add records. Update checks every frame whether to
 * flush. A flush happens only when the static counter is above TrackingCurrencyMaxCount, no game
 * round has started and the winner banner is not showing. The flush sends every record, then
 * clears the list and resets the counter.
 */
using System.Collections.Generic;
using UnityEngine;


public class TrackingChipBe : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to awake is the one held here.
    /// </summary>
    public static TrackingChipBe Instance = null;

    public const int TrackingCurrencyMaxCount = 10; //追踪额度上线

    /// <summary>
    /// Static counter for the current round; it is compared with the maximum and set back to 0
    /// after each flush.
    /// </summary>
    public static int TrackingCurrencyCount = 0; //每局统计计数

    public List<TrackingCurrency> TrackingCurrencyList = new List<TrackingCurrency>();

    // Use this for initialization
    protected void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    protected void Start()
    {
    }

    #region 消费货币
    public void ConsumeCurrency(string currencyName, long amount, long balance, string reason)
    {
        TrackingCurrency CurTrackingCurrency = new TrackingCurrency();


        CurTrackingCurrency.Type = "Consume";
        CurTrackingCurrency.currencyName = currencyName;
        CurTrackingCurrency.amount = amount;
        CurTrackingCurrency.balance = balance;
        CurTrackingCurrency.reason = reason;


        TrackingCurrencyList.Add(CurTrackingCurrency);
    }
    #endregion

    #region  得到货币
    public void GetCurrency(string currencyName, long amount, long balance, string reason)
    {
        TrackingCurrency CurTrackingCurrency = new TrackingCurrency();

        CurTrackingCurrency.Type = "Get";
        CurTrackingCurrency.currencyName = currencyName;
        CurTrackingCurrency.amount = amount;
        CurTrackingCurrency.balance = balance;
        CurTrackingCurrency.reason = reason;

        TrackingCurrencyList.Add(CurTrackingCurrency);
    }
    #endregion

    #region Currency 检测Currency是否需要检测
    public void TrackingCurrencyDectect()
    {
        // The counter must be above the maximum of 10, so 10 itself does not flush; the list
        // length is not checked here.
        if (TrackingCurrencyList == null || TrackingCurrencyCount <= TrackingCurrencyMaxCount)
        {
            return;
        }

        if (GamePlayBaseControllers.InstanceBase != null)
        {
            // No flush while a round is running or the winner banner is active, so sending waits
            // until the game is idle.
            if (GamePlayBaseControllers.InstanceBase.IsGameStart)
            {
                return;
            }

            if (
                GamePlayBaseControllers.InstanceBase.CurWinnerBe != null &&
                GamePlayBaseControllers.InstanceBase.CurWinnerBe.gameObject.activeSelf   
                )
            {
                return;
            }
        }

        //计数
        TrackingCurrency();
    }
    #endregion

    #region TrackingCurrency 货币统计
    public void TrackingCurrency()
    {
        if (TrackingCurrencyList == null || TrackingCurrencyList.Count <= 0)
        {
            return;
        }

        // Sends records in the order they were added; a record whose Type is neither "Consume" nor
        // "Get" is skipped but still cleared below.
        for (int i = 0; i < TrackingCurrencyList.Count; i++)
        {
            TrackingCurrency CurTrackingCurrency = TrackingCurrencyList[i];

            if (CurTrackingCurrency.Type == "Consume")
            {
                AeTracker.ConsumeCurrency(
                CurTrackingCurrency.currencyName,
                CurTrackingCurrency.amount,
                CurTrackingCurrency.balance,
                CurTrackingCurrency.reason);
            }
            else if (CurTrackingCurrency.Type == "Get")
            {
                AeTracker.GetCurrency(
                CurTrackingCurrency.currencyName,
                CurTrackingCurrency.amount,
                CurTrackingCurrency.balance,
                CurTrackingCurrency.reason);
            }
        }

        // Clearing after the loop means every record is sent at most once; the counter is reset
        // with it.
        TrackingCurrencyList.Clear();
        TrackingCurrencyCount = 0;
    }
    #endregion

    #region Update 更新
    // Update is called once per frame
    protected void Update()
    {
        // Runs the flush check every frame; most frames return early on the counter test.
        TrackingCurrencyDectect();
    }
    #endregion

    
}

#region  TrackingCurrency 追踪消费或取得货币
/// <summary>
/// One queued currency event; Type is "Consume" or "Get" and selects which AeTracker call it is
/// sent with.
/// </summary>
public class TrackingCurrency
{
    public string Type;

    public string currencyName;
    public long amount;
    public long balance;
    public string reason;
}
#endregion
