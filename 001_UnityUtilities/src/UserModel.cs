/*
 * Holds the player's persisted state and the rules for timed chip bonuses, levels and keyed
 * lookups. The Instance getter loads the record from MainController's storage, sets EV defaults
 * when a loaded record has IsEVIntial false, and falls back to a fresh record built by Intial.
 * Bonus methods read time from TimeManager and decline or do nothing while it is not synced. Chip
 * grants are reported through AeTracker.GetCurrency and level-ups queue AeTracker.UserInfo. Save
 * writes Instance back under the same key and flushes storage, while StoreItemSpecial and Collect
 * are child records serialized with it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class UserModel
{
    [XmlElement]
    public long Chip;

    [XmlElement]
    public bool IsEVIntial;

    [XmlElement]
    public long EVCount;

    [XmlElement]
    public DateTime ChipBonusTime;

    [XmlElement]
    public DateTime VideoBonusTime;

    [XmlElement]
    public int VideoBonusCount;

    [XmlElement]
    public int ChipBonusBalloonAmount;

    [XmlElement]
    public int ChipBonusBalloonPlayCount;

    [XmlElement]
    public DateTime ChipBonusBrokenTime;

    [XmlElement]
    public int ChipBonusBrokenCount;

    [XmlElement]
    public long Jackpot;

    [XmlElement]
    public int Level;

    [XmlElement]
    public int Exp;

    [XmlElement]
    public int ExpNeed;

    [XmlElement]
    public List<int> ModeUnlockIds;

    [XmlElement]
    public List<Collect> CollectList;

    [XmlElement]
    public bool IsMusic;

    [XmlElement]
    public bool IsSound;

    [XmlElement]
    public bool IsDoubleSpeed;

    [XmlElement]
    public bool IsAutoBet;

    [XmlElement]
    public bool IsEV;

    [XmlElement]
    public bool IsDiceGameClose;

    [XmlElement]
    public bool IsCardGameClose;

    [XmlElement]
    public string ConfigSettingVersionID;

    [XmlElement]
    public string DataID;

    [XmlElement]
    public string InstallReferrer;

    [XmlElement]
    public int LaunchCount;

    [XmlElement]
    public bool IsRated;

    [XmlElement]
    public List<StoreItemSpecial> StoreItemFirst;

    [XmlElement]
    public string ItemFirstKey;

    [XmlElement]
    public List<StoreItemSpecial> StoreItemSpecial;

    [XmlElement]
    public string ItemSpecialKey;

    [XmlElement]
    public float ItemSpecialBonusPercent;

    [XmlElement]
    public bool NewbieGuide;

    [XmlElement]
    public bool EVCloseGuide;

    [XmlElement]
    public bool MiniGameCloseGuide;

    [XmlElement]
    public string Language;

    [XmlElement]
    public string Country;

    [XmlElement]
    public bool TimeZoneFixed;

    [XmlElement]
    public long BaseUtcOffset;

    [XmlElement]
    public bool IsReportData;

    [XmlElement]
    public DateTime ReportDataStartDateTime;

    /// <summary>
    /// Every UserModel constructed becomes the static instance, so creating another one replaces
    /// what Instance returns.
    /// </summary>
    public UserModel()
    {
        instance = this;
    }

    private static UserModel instance;

    private TimeSpan timePass;

    /// <summary>
    /// Holds the amount of the most recent bonus grant; it is overwritten on each claim.
    /// </summary>
    private int ChipAdd;

    /// <summary>
    /// Lazily resolves the single record: storage under "__UserModel" first, then a new default
    /// record when storage yields null.
    /// </summary>
    public static UserModel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MainController.Instance.Storage.Get<UserModel>("__UserModel");
                // Gives the EV fields their configured starting values once; setting IsEVIntial
                // stops this running on later loads.
                if (instance != null && !instance.IsEVIntial)
                {
                    instance.IsEVIntial = true;
                    instance.EVCount = ConfigSettingModel.Instance.Common.IntialEVCount;
                    instance.IsEV = true;
                }
            }
            if (instance == null)
            {
                instance = new UserModel();
                instance.Intial();
            }
            return instance;
        }
    }

    /// <summary>
    /// Resets every persisted field to its default; starting chips, EV count, video ad count,
    /// broken-bonus count and jackpot come from the common config.
    /// </summary>
    public void Intial()
    {
        Chip = ConfigSettingModel.Instance.Common.IntialChip;

        IsEVIntial = true;

        EVCount = ConfigSettingModel.Instance.Common.IntialEVCount;
        ChipBonusTime = DateTime.MinValue;
        // Formatting as a date and parsing back drops the time of day, e.g. 15:42 on day D becomes
        // midnight of day D.
        VideoBonusTime = Convert.ToDateTime(TimeManager.Instance.Now().ToString("yyyy-MM-dd"));
        VideoBonusCount = ConfigSettingModel.Instance.Common.VideoAdCount;
        ChipBonusBalloonAmount = 0;
        ChipBonusBalloonPlayCount = 0;
        ChipBonusBrokenTime = Convert.ToDateTime(TimeManager.Instance.Now().ToString("yyyy-MM-dd 00:00:00"));
        // Starts with the full daily count of broken-chip bonuses.
        ChipBonusBrokenCount = ConfigSettingModel.Instance.Common.BonusBroken.Count;
        Jackpot = ConfigSettingModel.Instance.Common.JackpotIntial;
        Level = 1;
        Exp = 0;
        // Must follow setting Level to 1, since ExpNeed is looked up from the current level.
        ExpNeedRefresh();
        ModeUnlockIds = new List<int>();
        CollectList = new List<Collect>();
        // Creates eight collection entries with ids 1 through 8, each with zero plays and an empty
        // id list.
        for (int i = 1; i <= 8; i++)
        {
            var collect = new Collect();
            collect.Id = i;
            collect.PlayCount = 0;
            collect.CollectIds = new List<int>();
            CollectList.Add(collect);
        }
        IsMusic = true;
        IsSound = true;
        IsDoubleSpeed = false;
        IsAutoBet = true;
        IsEV = true;
        IsDiceGameClose = false;
        IsCardGameClose = false;
        ConfigSettingVersionID = String.Empty;
        // A fresh GUID per new record, later sent as UserName in tracking events.
        DataID = Guid.NewGuid().ToString();
        InstallReferrer = String.Empty;
        LaunchCount = 0;
        StoreItemFirst = new List<StoreItemSpecial>();
        StoreItemSpecial = new List<StoreItemSpecial>();
        NewbieGuide = true;
        Country = "US";
        TimeZoneFixed = false;
        BaseUtcOffset = 0L;
        IsReportData = true;
        // Taken from the local system clock, unlike the other times here, which come from
        // TimeManager.
        ReportDataStartDateTime = DateTime.Now;
    }

    public void Save()
    {
        // Stores Instance rather than this, so calling Save on another UserModel object still
        // writes the shared instance.
        MainController.Instance.Storage.Set("__UserModel", UserModel.Instance);
        MainController.Instance.Storage.Save();
    }

    public void ChipAlter(int alterNumber)
    {
        try
        {
            // The checked block turns a wrap past the long range into an OverflowException.
            checked
            {
                Chip += alterNumber;
            }
        }
        catch (OverflowException ex)
        {
            Chip = Int32.MaxValue;
        }
    }


    /// <summary>
    /// Returns the wait left before the chip bonus can be claimed. With a 30-minute interval,
    /// claimed at 10:00 and now 10:10, it returns 20 minutes; after 10:30 it returns zero. While
    /// time is unsynced it returns the full interval, so the bonus cannot be claimed.
    /// </summary>
    public TimeSpan ChipBonusTimeSpan()
    {
        TimeSpan bonusTack = TimeSpan.FromMinutes(ConfigSettingModel.Instance.Common.Bonus.Minute);
        if (TimeManager.Instance.Sync == false)
        {
            return bonusTack;
        }
        // A current time earlier than the last claim is treated as a clock moved back: the claim
        // time resets to now and the full interval is returned.
        if (TimeManager.Instance.Now() < ChipBonusTime)
        {
            ChipBonusTime = TimeManager.Instance.Now();
            return bonusTack;
        }
        else if (TimeManager.Instance.Now() >= ChipBonusTime &&
                    TimeManager.Instance.Now()
                       <= ChipBonusTime.AddMinutes(
                            ConfigSettingModel.Instance.Common.Bonus.Minute
                    )
                )
        {
            bonusTack = (TimeSpan.FromMinutes(ConfigSettingModel.Instance.Common.Bonus.Minute)
                        - (TimeManager.Instance.Now() - ChipBonusTime));
        }
        else
        {
            bonusTack = TimeSpan.FromMinutes(0);
        }
        return bonusTack;
    }

    public bool ChipBonusGet()
    {
        bool checkGetChipBonus = false;

        // Claimable once less than one second remains.
        if (UserModel.Instance.ChipBonusTimeSpan().TotalSeconds < 1)
        {
            ChipAdd = ConfigSettingModel.Instance.Common.Bonus.Amount;

            // A negative configured amount is clamped to zero, so a claim never removes chips.
            if (ChipAdd < 0)
            {
                ChipAdd = 0;
            }

            Chip += ChipAdd;

            // Reports the balance after the chips are added.
            AeTracker.GetCurrency(AeTracker.Chips, ChipAdd, UserModel.Instance.Chip, "BonusTimeAdChips");

            // Restarts the countdown from the moment of the claim.
            ChipBonusTime = TimeManager.Instance.Now();
            checkGetChipBonus = true;
        }

        return checkGetChipBonus;
    }


    /// <summary>
    /// Refills the daily video ad count once the current time reaches the midnight after the stored
    /// day. Example: stored day D, now day D+1 at 00:05, so the count resets and the stored day
    /// becomes D+1.
    /// </summary>
    public void VideoChipBonusRefresh()
    {
        if (TimeManager.Instance.Sync == false)
        {
            return;
        }

        if (TimeManager.Instance.Now() >= Convert.ToDateTime(VideoBonusTime.ToString("yyyy-MM-dd")).AddDays(1))
        {
            VideoBonusTime = Convert.ToDateTime(TimeManager.Instance.Now().ToString("yyyy-MM-dd"));
            VideoBonusCount = ConfigSettingModel.Instance.Common.VideoAdCount;
        }
    }

    /// <summary>
    /// Keeps ChipBonusBrokenTime at a day start and refills the count when the time moves before it
    /// or more than 24 hours past it. Exactly 24 hours later still counts as the same window,
    /// because the comparison is inclusive.
    /// </summary>
    public void ChipBonusBrokenRefresh()
    {
        if (TimeManager.Instance.Sync == false)
        {
            return;
        }
        // DateTime.MinValue means no day was ever stored; it is set to today's midnight without
        // refilling the count.
        if (ChipBonusBrokenTime == DateTime.MinValue)
        {
            ChipBonusBrokenTime = Convert.ToDateTime(TimeManager.Instance.Now().ToString("yyyy-MM-dd 00:00:00"));
        }
        if (TimeManager.Instance.Now() < ChipBonusBrokenTime)
        {
            ChipBonusBrokenTime = Convert.ToDateTime(TimeManager.Instance.Now().ToString("yyyy-MM-dd 00:00:00"));
            ChipBonusBrokenCount = ConfigSettingModel.Instance.Common.BonusBroken.Count;
        }
        else if (TimeManager.Instance.Now() >= ChipBonusBrokenTime &&
                 TimeManager.Instance.Now()
                 <= ChipBonusBrokenTime.AddHours(24))
        {

        }
        else
        {
            ChipBonusBrokenTime = Convert.ToDateTime(TimeManager.Instance.Now().ToString("yyyy-MM-dd 00:00:00"));
            ChipBonusBrokenCount = ConfigSettingModel.Instance.Common.BonusBroken.Count;
        }
    }

    /// <summary>
    /// Refreshes first so that a new day's refill is counted; returns false while time is unsynced
    /// even if uses remain.
    /// </summary>
    public bool ChipBonusBrokenEnable()
    {
        bool enable = false;
        if (TimeManager.Instance.Sync == false)
        {
            return enable;
        }
        ChipBonusBrokenRefresh();


        if (ChipBonusBrokenCount > 0)
        {
            enable = true;
        }

        return enable;
    }

    /// <summary>
    /// Does not check ChipBonusBrokenCount or time sync itself, so callers gate it with
    /// ChipBonusBrokenEnable; each call decrements the count and returns true.
    /// </summary>
    public bool ChipBonusBrokenGet()
    {
        bool getSuccess = false;

        ChipAdd = ConfigSettingModel.Instance.Common.BonusBroken.Amount;

        if (ChipAdd < 0)
        {
            ChipAdd = 0;
        }

        Chip += ChipAdd;

        AeTracker.GetCurrency(AeTracker.Chips, ChipAdd, UserModel.Instance.Chip, "BonusBrokenChips");

        ChipBonusBrokenCount -= 1;
        getSuccess = true;

        return getSuccess;
    }

    /// <summary>
    /// Returns true if at least one level was gained. Example: ExpNeed 100, Exp 90, adding 150
    /// gives 240, so Level+1 with Exp 140; with a new need of 120 that is another level with Exp
    /// 20.
    /// </summary>
    public bool ExpAdd(int number)
    {
        bool upLevel = false;
        Exp += number;
        // A gain worth several levels raises each of them in turn.
        while (Exp >= ExpNeed)
        {
            Level += 1;
            Exp = Exp - ExpNeed;
            // The loop ends only while NextLevelExpNeed returns positive values, since each pass
            // subtracts ExpNeed from Exp.
            ExpNeedRefresh();

            upLevel = true;
            // Achievement checks and a UserInfo event run once for each level gained, not once per
            // call.
            AchievementModel.Instance.UnlockDetect();
            AchievementModel.Instance.LevelDetect();

            AeTracker.UserInfo();
        }
        return upLevel;
    }

    public void ExpNeedRefresh()
    {
        // Clamps Level to at least 1 before the lookup, so a stored zero or negative level is
        // repaired here.
        if (Level < 1)
        {
            Level = 1;
        }
        ExpNeed = ConfigSettingModel.NextLevelExpNeed(Level);
    }

    /// <summary>
    /// Linear search returning the first entry whose Key matches; returns null for a null or empty
    /// list or no match.
    /// </summary>
    public StoreItemSpecial StoreItemFirstGet(string key)
    {
        StoreItemSpecial result = null;

        if (StoreItemFirst == null ||
            StoreItemFirst.Count <= 0)
        {
            return result;
        }

        for (int i = 0; i < StoreItemFirst.Count; i++)
        {
            if (StoreItemFirst[i].Key == key)
            {
                result = StoreItemFirst[i];

                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Same lookup as StoreItemFirstGet, but on the StoreItemSpecial list.
    /// </summary>
    public StoreItemSpecial StoreItemSpecialGet(string key)
    {
        StoreItemSpecial result = null;

        if (StoreItemSpecial == null ||
            StoreItemSpecial.Count <= 0)
        {
            return result;
        }

        for (int i = 0; i < StoreItemSpecial.Count; i++)
        {
            if (StoreItemSpecial[i].Key == key)
            {
                result = StoreItemSpecial[i];

                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Never returns null: creates the list if it is missing and appends a new entry for an unknown
    /// id, so a lookup can grow CollectList.
    /// </summary>
    public Collect CollectGet(int id)
    {
        Collect result = null;

        if (CollectList == null)
        {
            CollectList = new List<Collect>();
        }

        for (int i = 0; i < CollectList.Count; i++)
        {
            if (CollectList[i].Id == id)
            {
                result = CollectList[i];

                break;
            }
        }

        if (result == null)
        {
            // A new entry has PlayCount 0 and IsEverComplete false by default, with an empty id
            // list.
            var collect = new Collect();
            collect.Id = id;
            collect.CollectIds = new List<int>();
            CollectList.Add(collect);
            result = collect;
        }

        return result;
    }
}

/// <summary>
/// Serialized with its fields as XML attributes, whereas UserModel and Collect use elements.
/// </summary>
[Serializable]
public class StoreItemSpecial
{
    [XmlAttribute]
    public string Key;

    [XmlAttribute]
    public int Count;
}

/// <summary>
/// Per-id collection progress stored in UserModel.CollectList and returned by CollectGet.
/// </summary>
[Serializable]
public class Collect
{
    [XmlElement]
    public int Id;

    [XmlElement]
    public int PlayCount;

    [XmlElement]
    public List<int> CollectIds;

    [XmlElement]
    public bool IsEverComplete;
}
