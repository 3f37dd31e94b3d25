/*
 * Tracks progress counters for achievements looked up by id, each with three goal tiers, and
 * records which tiers are complete and which have been rewarded. The shared instance is resolved
 * lazily. It is first loaded from MainController storage under one key, and otherwise built fresh
 * with a completion entry for every achievement in ConfigSettingModel. Callers raise a public
 * counter, then call the matching Detect method. That method compares the value with the
 * configured goals, marks newly reached tiers complete, sets a static flag, may start a UI effect,
 * and returns the highest reached tier still awaiting a reward. Changed flags reach storage only
 * when Save is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using Language;
using DG.Tweening;

/// <summary>
/// The XmlElement-marked public fields are the per-player state. The static flags and UnlockCount
/// belong to the type, not to any object, so they start from their initializers each time the
/// program starts.
/// </summary>
[Serializable]
public class AchievementModel
{
    /// <summary>
    /// Backing field for Instance. The constructor also assigns it, so the most recently
    /// constructed AchievementModel becomes the shared one.
    /// </summary>
    private static AchievementModel instance = null;
    /// <summary>
    /// Each ...CompleteCurrent flag is cleared at the start of its own Detect method. It is set
    /// true only when that call newly completes at least one tier, so it reflects the most recent
    /// call alone.
    /// </summary>
    public static bool PlayCountCompleteCurrent = false;
    public static bool WinCountCompleteCurrent = false;
    public static bool VideoAdCountCompleteCurrent = false;
    public static bool MiniGameCountCompleteCurrent = false;
    public static bool MiniGameWinAmountCompleteCurrent = false;
    public static bool UnlockCompleteCurrent = false;
    /// <summary>
    /// Rebuilt from zero by each UnlockDetect call and left readable afterwards. It stays zero
    /// until the first call.
    /// </summary>
    public static int UnlockCount = 0;
    public static bool LevelCompleteCurrent = false;
    public static bool WinAmountCompleteCurrent = false;
    public static bool PlayTimeCompleteCurrent = false;
    public static bool StraightCountCompleteCurrent = false;
    public static bool FlushCountCompleteCurrent = false;
    public static bool FullHouseCountCompleteCurrent = false;
    public static bool FourKindCountCompleteCurrent = false;
    public static bool StraightFlushCountCompleteCurrent = false;
    public static bool NaturalRoyalFlushCompleteCurrent = false;

    /// <summary>
    /// Counter-to-id pairing in the Detect methods: PlayCount "1", WinCount "2", VideoAdCount "3",
    /// MiniGameCount "4", MiniGameWinAmount "5", WinAmount "8", PlayTime "9", StraightCount "10"
    /// through NaturalRoyalFlushCount "15" in field order. Ids "6" and "7" use UserModel data
    /// instead of a field here.
    /// </summary>
    [XmlElement]
    public int PlayCount;
    [XmlElement]
    public int WinCount;
    [XmlElement]
    public int VideoAdCount;
    [XmlElement]
    public int MiniGameCount;
    [XmlElement]
    public long MiniGameWinAmount;
    [XmlElement]
    public long WinAmount;
    [XmlElement]
    public float PlayTime;
    [XmlElement]
    public int StraightCount;
    [XmlElement]
    public int FlushCount;
    [XmlElement]
    public int FullHouseCount;
    [XmlElement]
    public int FourKindCount;
    [XmlElement]
    public int StraightFlushCount;
    [XmlElement]
    public int NaturalRoyalFlushCount;
    /// <summary>
    /// Holds one entry per configured achievement id, with the complete and reward flags for its
    /// three tiers. Every method that reads it uses Count without a null check, so the list must
    /// exist before any lookup, count or Detect call.
    /// </summary>
    [XmlElement]
    public List<AchievementComplete> AchievementComplete;

    /// <summary>
    /// Intial is not called here. A bare new object keeps its counters at zero and its list at null
    /// until Intial runs or the fields are filled some other way.
    /// </summary>
    public AchievementModel()
    {
        instance = this;
    }

    /// <summary>
    /// Resolution order is: the cached object, then the stored one under "__AchievementModel", then
    /// a new initialized one. A loaded model is returned without AchievementCompleteRefresh, so it
    /// holds only the entries that were stored with it.
    /// </summary>
    public static AchievementModel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MainController.Instance.Storage.Get<AchievementModel>("__AchievementModel");
            }

            if (instance == null)
            {
                // The constructor has already assigned instance, so this line repeats that. Intial
                // must follow so that the completion list exists before anything reads it.
                instance = new AchievementModel();
                instance.Intial();
            }

            return instance;
        }
    }

    /// <summary>
    /// Zeroes the counters it names and replaces the completion list with a fresh one seeded from
    /// configuration. Any earlier completion and reward flags on this object are discarded.
    /// </summary>
    public void Intial()
    {
        PlayCount = 0;
        WinCount = 0;
        VideoAdCount = 0;
        MiniGameCount = 0;
        WinAmount = 0;
        PlayTime = 0;
        StraightCount = 0;
        FlushCount = 0;
        FullHouseCount = 0;
        FourKindCount = 0;
        StraightFlushCount = 0;
        NaturalRoyalFlushCount = 0;
       
        // The list must be created before AchievementCompleteRefresh, which searches it through
        // AchievementCompleteGetById while adding to it.
        AchievementComplete = new List<AchievementComplete>();
       AchievementCompleteRefresh();
    }
    /// <summary>
    /// Stores the shared Instance, not this, under the key the getter loads from, then calls
    /// Storage.Save. Calling Save on any AchievementModel therefore stores the singleton.
    /// </summary>
    public void Save()
    {
        MainController.Instance.Storage.Set<AchievementModel>("__AchievementModel", Instance);
        MainController.Instance.Storage.Save();
    }
    /// <summary>
    /// Appends an all-false entry for each configured achievement that has none yet. Existing
    /// entries keep their flags, and entries whose id is no longer configured stay in the list. For
    /// example, a stored list with ids 1 to 3 and a configuration with ids 1 to 5 ends with entries
    /// 1, 2, 3, 4, 5. The method returns without change when the configuration, its Achievement or
    /// its item list is null.
    /// </summary>
    public void AchievementCompleteRefresh()
    {
        if (ConfigSettingModel.Instance == null || ConfigSettingModel.Instance.Achievement == null || ConfigSettingModel.Instance.Achievement.AchievementItem == null) { return; }

        for (int i = 0; i < ConfigSettingModel.Instance.Achievement.AchievementItem.Count; i++)
        {
            AchievementItem item = ConfigSettingModel.Instance.Achievement.AchievementItem[i];
            AchievementComplete ac = null;

            // The search covers entries added earlier in this same loop, so an id listed twice in
            // configuration still produces a single entry.
            ac = AchievementCompleteGetById(item.Id);
            if (ac == null)
            {
                ac = new AchievementComplete();
                ac.Id = item.Id;
                ac.Goal1IsComplete = false;
                ac.Goal1IsReward = false;

                ac.Goal2IsComplete = false;
                ac.Goal2IsReward = false;

                ac.Goal3IsComplete = false;
                ac.Goal3IsReward = false;

                AchievementComplete.Add(ac);
            }
        }
    }
    /// <summary>
    /// Scans in list order and returns the first entry whose Id equals id by string value, or null
    /// when none matches. Every Detect method relies on the null result to bail out.
    /// </summary>
    public AchievementComplete AchievementCompleteGetById(string id)
    {
        AchievementComplete ac = null;
        for (int i = 0; i < AchievementComplete.Count; i++)
        {
            if (AchievementComplete[i].Id == id)
            {
                ac = AchievementComplete[i]; break;
            }
        }
        return ac;
    }
    /// <summary>
    /// Counts achievements that have at least one tier complete but not rewarded. The else-if chain
    /// caps this at one per achievement. For example, an entry with tiers 1 and 2 both complete and
    /// unrewarded adds 1, not 2. An entry with tier 1 rewarded and tier 2 complete but unrewarded
    /// also adds 1, through the second branch.
    /// </summary>
    public int AchievementRewardCount()
    {
        int count = 0;
        for (int i = 0; i < AchievementComplete.Count; i++)
        {
            AchievementComplete ac = AchievementComplete[i];
            // "6" is the id UnlockDetect maintains, so that achievement never adds to this count.
            if (ac.Id == "6")
            {
                continue;
            }
            if (ac.Goal1IsComplete == true && ac.Goal1IsReward == false)
            {
                count += 1;
            }
            else if (ac.Goal2IsComplete == true && ac.Goal2IsReward == false)
            {
                count += 1;
            }
            else if (ac.Goal3IsComplete == true && ac.Goal3IsReward == false)
            {
                count += 1;
            }
        }

        return count;
    }

    /// <summary>
    /// Checks PlayCount against the three goals of achievement "1". increase ends as the highest
    /// tier newly completed in this call, and weardReward ends as the highest reached tier not yet
    /// rewarded. For example, with goals 10/50/100, PlayCount 60 and a fresh entry, tiers 1 and 2
    /// become complete, so increase = 2 and the return value is 2.
    /// </summary>
    public int PlayCountDetect()
    {
        PlayCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("1");
        AchievementComplete ac = AchievementCompleteGetById("1");
        // A missing config item or completion entry returns 0 with the flag already cleared. A
        // caller cannot tell this apart from "nothing to reward".
        if (item == null || ac == null) { return weardReward; }

        // Tiers are tested independently in order 1, 2, 3, and each qualifying test overwrites
        // increase and weardReward. Nothing here requires Goal1 <= Goal2 <= Goal3; the last
        // qualifying tier simply wins.
        if (PlayCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                PlayCountCompleteCurrent = true;
                increase = 1;
            }
            // The reward test sits outside the completion test, so a tier completed on an earlier
            // call but never rewarded still sets weardReward.
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        // If tier 1 is unrewarded but tier 2 is reached and already rewarded, weardReward stays 1
        // from the block above. The return value is the highest reached tier that is unrewarded,
        // not the highest reached tier.
        if (PlayCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                PlayCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (PlayCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                PlayCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }

        // The effect plays only when this call completed something new, the home controller and
        // its achievement view exist, and a gameplay front object exists. Otherwise the completion
        // is still recorded, just not shown.
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                // The static parent is assigned first, so the Effect call that follows runs after
                // it has been updated to the gameplay front's transform.
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                // Effect receives the newly reached tier and the achievement's Name resolved
                // through the "Common" language file.
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        // The caller owns persistence: the flags changed above stay in memory until Save runs.
        return weardReward;
    }

    /// <summary>
    /// Same three-tier pass as PlayCountDetect, applied to WinCount and achievement "2". For
    /// example, with goals 1/10/100, WinCount 10, tier 1 complete and rewarded, and tier 2
    /// untouched, only tier 2 is newly completed, so increase = 2 and the return value is 2.
    /// </summary>
    public int WinCountDetect()
    {
        WinCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
         AchievementItem item =ConfigSettingModel.AchievementItemGetById ("2");
        AchievementComplete ac = AchievementCompleteGetById("2");
        // Missing configuration or entry returns 0 with WinCountCompleteCurrent already false.
        if(item==null ||ac==null){ return weardReward;}

        if (WinCount >= item.Goal1) 
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                WinCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1; 
            }
        }

        if (WinCount >= item.Goal2) 
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                WinCountCompleteCurrent = true;
                increase = 2;
            }
            if ( ac.Goal2IsReward == false)
            {
                weardReward = 2; 
            }
        }

        if (WinCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                WinCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3; 
            }
        }
        // The effect shows only during gameplay, where CurPlayFrontBe exists. A win reached while
        // that object is null updates the flags silently.
        if (increase !=0  && HomeControllers.Instance != null  && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
     
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for VideoAdCount against achievement "3". Unlike most Detect
    /// methods, it can also show the effect outside gameplay.
    /// </summary>
    public int VideoAdCountDetect()
    {
        VideoAdCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
         AchievementItem item =ConfigSettingModel.AchievementItemGetById ("3");
        AchievementComplete ac = AchievementCompleteGetById("3");
        if (item == null || ac == null) { return weardReward; }
        // VideoAdCount is compared as is; it is neither incremented nor reset here.
        if (VideoAdCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                VideoAdCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;  
            }
        }

        if (VideoAdCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                VideoAdCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;  
            }
        }

        if (VideoAdCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                VideoAdCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;  
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            // IsGamePlayBase selects the parent. During gameplay the effect still needs
            // CurPlayFrontBe; otherwise it is parented under the home controller's FrontGo.
            if (GamePlayBaseControllers.IsGamePlayBase)
            {
                if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
                {
                    AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                    HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
                }
            }
            else
            {
                 // This branch dereferences FrontGo without a null test; only
                 // HomeControllers.Instance and CurAchievementBe were checked above.
                 AchievementBe.Parent = HomeControllers.Instance.FrontGo.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
      
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for MiniGameCount against achievement "4", with the gameplay-only
    /// effect used by most Detect methods.
    /// </summary>
    public int MiniGameCountDetect()
    {
        MiniGameCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("4");
        AchievementComplete ac = AchievementCompleteGetById("4");
        if(item==null ||ac==null){ return weardReward;}

        // Each tier checked here can be newly completed at most once, because its IsComplete flag
        // is never cleared in this class.
        if (MiniGameCount >= item.Goal1) 
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                MiniGameCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;  
            }
        }
        if (MiniGameCount >= item.Goal2) 
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                MiniGameCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2; 
            }
        }

        if (MiniGameCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                MiniGameCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3; 
            }
        }
        if (increase != 0  && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
       
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for the long MiniGameWinAmount against achievement "5".
    /// </summary>
    public int MiniGameWinAmountDetect()
    {
        MiniGameWinAmountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("5");
        AchievementComplete ac = AchievementCompleteGetById("5");
        if (item == null || ac == null) { return weardReward; }
        // With goals 1000/5000/20000 and MiniGameWinAmount 5000, tiers 1 and 2 qualify because the
        // test is >=, while tier 3 does not.
        if (MiniGameWinAmount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                MiniGameWinAmountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1; 
            }
        }
        if (MiniGameWinAmount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                MiniGameWinAmountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2; 
            }
        }

        if (MiniGameWinAmount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                MiniGameWinAmountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3; 
            }
        }
        if (increase != 0  && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Derives an unlocked-mode total, then runs the three-tier pass against achievement "6". This
    /// is the id that AchievementRewardCount leaves out. The effect placement follows
    /// VideoAdCountDetect.
    /// </summary>
    public int UnlockDetect()
    {
        UnlockCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("6");
        AchievementComplete ac = AchievementCompleteGetById("6");
        if (item == null || ac == null) { return weardReward; }

        // UnlockCount starts as the number of explicitly unlocked mode ids.
        UnlockCount = 0;
        if (UserModel.Instance.ModeUnlockIds != null && UserModel.Instance.ModeUnlockIds.Count > 0)
        {
            UnlockCount = UserModel.Instance.ModeUnlockIds.Count;
        }

        // Adds each mode that the player's level has reached but that is not already in
        // ModeUnlockIds, so no mode is counted twice. For example, with ModeUnlockIds ["a","b"],
        // modes a/c/d at UnLockLevel 1/5/10 and Level 6: the total starts at 2, a is skipped as
        // listed, c adds 1, and d is above the level, giving 3.
        List<Mode> modes = ConfigSettingModel.ModesDefaultOrderByIndex();
        for (int i = 0; i < modes.Count; i++)
        {
            // The null check lets the level rule alone decide when ModeUnlockIds is missing. That
            // case was also left at zero above.
            if (UserModel.Instance.Level >= modes[i].UnLockLevel && (UserModel.Instance.ModeUnlockIds == null || !UserModel.Instance.ModeUnlockIds.Contains(modes[i].Id)))
            {
                UnlockCount++;
            }
        }
        if (UnlockCount >= item.Goal1) 
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                UnlockCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1; 
            }
        }
        if (UnlockCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                UnlockCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2; 
            }
        }
        if (UnlockCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                UnlockCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3; 
            }
        }

        if (increase != 0  && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            // Same gameplay-or-home placement as VideoAdCountDetect.
            if (GamePlayBaseControllers.IsGamePlayBase)
            {
                if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
                {
                    AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                    HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
                }
            }
            else
            {
                AchievementBe.Parent = HomeControllers.Instance.FrontGo.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
     
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for achievement "7" using UserModel.Instance.Level directly, so
    /// there is no counter field to maintain here.
    /// </summary>
    public int LevelDetect()
    {
        LevelCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("7");
        AchievementComplete ac = AchievementCompleteGetById("7");
        if (item == null || ac == null) { return weardReward; }
        // Because the level is read at call time, the result follows UserModel's current value.
        // The completion flags, once set, stay set.
        if (UserModel.Instance.Level >= item.Goal1) 
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                LevelCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1; 
            }
        }
        if (UserModel.Instance.Level >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                LevelCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;  
            }
        }
        if (UserModel.Instance.Level >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                LevelCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3; 
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for the long WinAmount against achievement "8", with the
    /// gameplay-only effect.
    /// </summary>
    public int WinAmountDetect()
    {
        WinAmountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("8");
        AchievementComplete ac = AchievementCompleteGetById("8");
        // Returns before any tier check when either lookup fails. The static flag is already false
        // at that point.
        if (item == null || ac == null) { return weardReward; }
        if (WinAmount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                WinAmountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1; 
            }
        }
        if (WinAmount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                WinAmountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2; 
            }
        }

        if (WinAmount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                WinAmountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3; 
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }

        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for the float PlayTime against achievement "9". Each goal is
    /// compared directly with the float value.
    /// </summary>
    public int PlayTimeDetect()
    {
        PlayTimeCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("9");
        AchievementComplete ac = AchievementCompleteGetById("9");
        if (item == null || ac == null) { return weardReward; }
        // With a goal of 3600 and PlayTime 3599.9, the tier is not reached. The comparison takes
        // no rounding step.
        if (PlayTime >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                PlayTimeCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        if (PlayTime >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                PlayTimeCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (PlayTime >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                PlayTimeCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for StraightCount against achievement "10".
    /// </summary>
    public int StraightCountDetect()
    {
        StraightCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("10");
        AchievementComplete ac = AchievementCompleteGetById("10");
        if (item == null || ac == null) { return weardReward; }
        // The counter is read as it stands when this is called, so it should be raised before the
        // call for a new hand to count toward the check.
        if (StraightCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                StraightCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }
        if (StraightCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                StraightCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (StraightCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                StraightCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for FlushCount against achievement "11".
    /// </summary>
    public int FlushCountDetect()
    {
        FlushCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("11");
        AchievementComplete ac = AchievementCompleteGetById("11");
        if (item == null || ac == null) { return weardReward; }
        if (FlushCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                FlushCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        if (FlushCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                FlushCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (FlushCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                FlushCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for FullHouseCount against achievement "12".
    /// </summary>
    public int FullHouseCountDetect()
    {
        FullHouseCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("12");
        AchievementComplete ac = AchievementCompleteGetById("12");
        if (item == null || ac == null) { return weardReward; }
        if (FullHouseCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                FullHouseCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        if (FullHouseCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                FullHouseCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (FullHouseCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                FullHouseCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for FourKindCount against achievement "13".
    /// </summary>
    public int FourKindCountDetect()
    {
        FourKindCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("13");
        AchievementComplete ac = AchievementCompleteGetById("13");
        if (item == null || ac == null) { return weardReward; }
        if (FourKindCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                FourKindCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        if (FourKindCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                FourKindCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (FourKindCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                FourKindCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for StraightFlushCount against achievement "14".
    /// </summary>
    public int StraightFlushCountDetect()
    {
        StraightFlushCountCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("14");
        AchievementComplete ac = AchievementCompleteGetById("14");
        if (item == null || ac == null) { return weardReward; }
        if (StraightFlushCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                StraightFlushCountCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        if (StraightFlushCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                StraightFlushCountCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (StraightFlushCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                StraightFlushCountCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe != null)
            {

                // As in the other gameplay-only methods, the parent is reassigned on every call
                // that shows an effect, so it always points at the current CurPlayFrontBe.
                AchievementBe.Parent = GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        return weardReward;
    }

    /// <summary>
    /// Runs the three-tier pass for NaturalRoyalFlushCount against achievement "15". Its static
    /// flag is NaturalRoyalFlushCompleteCurrent, without "Count" in the name.
    /// </summary>
    public int NaturalRoyalFlushCountDetect()
    {
        NaturalRoyalFlushCompleteCurrent = false;
        int increase = 0;
        int weardReward = 0;
        AchievementItem item = ConfigSettingModel.AchievementItemGetById("15");
        AchievementComplete ac = AchievementCompleteGetById("15");
        if (item == null || ac == null) { return weardReward; }
        // Since each tier test is independent, a large jump that passes all three goals at once
        // completes every tier in one call and reports increase = 3.
        if (NaturalRoyalFlushCount >= item.Goal1)
        {
            if (ac.Goal1IsComplete == false)
            {
                ac.Goal1IsComplete = true;
                NaturalRoyalFlushCompleteCurrent = true;
                increase = 1;
            }
            if (ac.Goal1IsReward == false)
            {
                weardReward = 1;
            }
        }

        if (NaturalRoyalFlushCount >= item.Goal2)
        {
            if (ac.Goal2IsComplete == false)
            {
                ac.Goal2IsComplete = true;
                NaturalRoyalFlushCompleteCurrent = true;
                increase = 2;
            }
            if (ac.Goal2IsReward == false)
            {
                weardReward = 2;
            }
        }

        if (NaturalRoyalFlushCount >= item.Goal3)
        {
            if (ac.Goal3IsComplete == false)
            {
                ac.Goal3IsComplete = true;
                NaturalRoyalFlushCompleteCurrent = true;
                increase = 3;
            }
            if (ac.Goal3IsReward == false)
            {
                weardReward = 3;
            }
        }
        if (increase != 0 && HomeControllers.Instance != null && HomeControllers.Instance.CurAchievementBe != null)
        {
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayFrontBe!=null)
            {
                AchievementBe.Parent =GamePlayBaseControllers.InstanceBase. CurPlayFrontBe.transform;
                HomeControllers.Instance.CurAchievementBe.Effect(increase, LanguageService.Instance.GetFromFile("Common", item.Name));
            }
        }
        // As in every Detect method, 0 means either no reached tier awaits a reward or the lookups
        // failed.
        return weardReward;
    }
}
