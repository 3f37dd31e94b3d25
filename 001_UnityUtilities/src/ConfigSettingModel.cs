/*
 * Maps two XML config files onto plain serializable classes and serves look-ups over them. Fields
 * marked XmlElement read child elements and fields marked XmlAttribute read attributes of the same
 * element, each by its field name, so a field's name and attribute decide where its value sits in
 * the XML. ConfigSettingModel and OfferConfigModel each parse a Resources text asset through
 * SerializerHelper on the first read of Instance. Each keeps that object in a static field for the
 * rest of the run. Look-ups scan the loaded lists with List.Find, and the random picks weight each
 * entry by its Prop.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;


	/// <summary>
	/// Top-level settings: plain numbers and text, plus nested bonus, ad and report settings, each
	/// nested one a single child element.
	/// </summary>
	[Serializable]
	public class Common
	{		
		/// <summary>
		/// The element name comes from the field name, so renaming a field, even by one letter,
		/// makes it read a differently named element and leaves it at its default.
		/// </summary>
		[XmlElement]
		public int IntialChip;
		[XmlElement]
		public int IntialEVCount;

		[XmlElement]
		public int JackpotIntial;
		
		[XmlElement]
		public float JackpotAdd;

        [XmlElement]
        public float CRDRatio;

        [XmlElement]
        public int MiniGameCount;

		/// <summary>
		/// Kept as raw text, and nothing in this file parses it.
		/// </summary>
		[XmlElement]
		public string BetBase;
		[XmlElement]
		public string BetBaseLimit;
		[XmlElement]
		public int ExpAddWin;
		[XmlElement]
		public int ExpAddLost;
		/// <summary>
		/// Each of these nested settings is one child element whose values sit in its attributes.
		/// </summary>
		[XmlElement]
		public Bonus Bonus;
		[XmlElement]
		public BonusBalloon BonusBalloon;
		[XmlElement]
		public BonusBroken BonusBroken;
		[XmlElement]
		public int FullAdTime;
		[XmlElement]
		public int FullAdBonus;
        [XmlElement]
        public int VideoAdCount;
        [XmlElement]
        public int VideoAdBonus;
        [XmlElement]
        public ReportTrack ReportTrack;
        [XmlElement]
        public string EVTest;
	}
	
	[Serializable]
	public class Bonus
	{		
		[XmlAttribute]
		public int Minute;
		[XmlAttribute]
		public int Amount;
	}
	
	[Serializable]
	public class BonusBalloon
	{		
		[XmlAttribute]
		public int MaxChip;
		[XmlAttribute]
		public int ChipAddPlayCount;	
		[XmlAttribute]
		public int ChipAddPlayAmount;	
	}
	
	[Serializable]
	public class BonusBroken
	{		
		[XmlAttribute]
		public int MinChip;
		[XmlAttribute]
		public int Count;		
		[XmlAttribute]
		public int Amount;		
	}

    /// <summary>
    /// EndTime stays a string, and nothing here parses it.
    /// </summary>
    [Serializable]
    public class ReportTrack
    {
        [XmlAttribute]
        public int Hours;
        [XmlAttribute]
        public string EndTime;
    }

	[Serializable]
	public class Store
	{		
		/// <summary>
		/// XmlElement on a list reads repeated StoreItem elements placed directly under Store, with
		/// no wrapping list element.
		/// </summary>
		[XmlElement]
		public List<StoreItem> StoreItem;
	}
	
	/// <summary>
	/// Same shape as Store but a separate list, searched by StoreEVItemById.
	/// </summary>
	[Serializable]
	public class StoreEV
	{		
		[XmlElement]
		public List<StoreItem> StoreItem;
	}
	
	/// <summary>
	/// Id is the key for the store look-ups, and Index is the sort key for StoreCompareByIndex.
	/// </summary>
	[Serializable]
	public class StoreItem
	{		
		[XmlAttribute]
		public string Id;
		[XmlAttribute]
		public int Index;
		[XmlAttribute]
		public string Name;
		[XmlAttribute]
		public float Price;
		[XmlAttribute]
		public int Amount;
		[XmlAttribute]
		public int IntialAmount;
		[XmlAttribute]
		public float FreeAmount;
		[XmlAttribute]
		public bool IsBestValue;
		[XmlAttribute]
		public bool IsMostPopular;
	}

	
	/// <summary>
	/// NeedExpAdd extends the Level table in NextLevelExpNeed past its highest Index.
	/// </summary>
	[Serializable]
	public class Levels
	{		
		[XmlAttribute]
		public int NeedExpAdd;
		[XmlElement]
		public List<Level> Level;
	}
	
	[Serializable]
	public class Level
	{		
		[XmlAttribute]
		public int Index;
		[XmlAttribute]
		public int NeedExp;
	}

	/// <summary>
	/// One Modes element per bet column, and ModesGet picks a column by this Id.
	/// </summary>
	[Serializable]
	public class Modes
	{		
		[XmlAttribute]
		public int Id;
		[XmlElement]
		public List<Mode> Mode;
	}	

	/// <summary>
	/// Id identifies a mode within a column for ModeGetByBetBaseId, Index orders tiles, and
	/// UnLockLevel is matched only in column 0.
	/// </summary>
	[Serializable]
	public class Mode
	{		
		[XmlAttribute]
		public int Id;
		[XmlAttribute]
		public int Index;
		[XmlAttribute]
		public string Name;	
		[XmlAttribute]
		public string ShortName;	
		[XmlAttribute]
		public int UnLockLevel;
		[XmlAttribute]
		public int UnLockAmount;
		[XmlElement]
		public List<ModeBonuItem> ModeBonuItem;
	}
	
	[Serializable]
	public class ModeBonuItem
	{		
		[XmlAttribute]
		public int Index;
		[XmlAttribute]
		public string Name;			
		[XmlAttribute]
		public float Amount;
		[XmlAttribute]
		public bool IsJackpot;
	}
	
	[Serializable]
	public class Achievement
	{		
		[XmlElement]
		public List<AchievementItem> AchievementItem;
	}
	
	[Serializable]
	public class AchievementItem
	{		
		[XmlAttribute]
		public string Id;
		[XmlAttribute]
		public int Index;
		[XmlAttribute]
		public string Name;
		[XmlAttribute]
		public int Goal1;
		[XmlAttribute]
		public int Goal1Reward;
		[XmlAttribute]
		public int Goal2;
		[XmlAttribute]
		public int Goal2Reward;
		[XmlAttribute]
		public int Goal3;
		[XmlAttribute]
		public int Goal3Reward;
	}
	
	/// <summary>
	/// MaxAddAmount caps FavoEnergyGet, and FullAmount is not read in this file.
	/// </summary>
	[Serializable]
	public class FavoEnergy
	{		
		[XmlAttribute]
		public int FullAmount;
		[XmlAttribute]
		public int MaxAddAmount;
		[XmlElement]
		public List<FavoEnergyAdd> FavoEnergyAdd;
	}
	
	/// <summary>
	/// A threshold pair: a bet of at least Bet earns Amount, and the XML order of these entries
	/// does not matter.
	/// </summary>
	[Serializable]
	public class FavoEnergyAdd
	{		
		[XmlAttribute]
		public int Bet;
		[XmlAttribute]
		public int Amount;
	}
	
	/// <summary>
	/// The star and suit rewards are not read in this file; the item list feeds
	/// FavoRewardRandomResult.
	/// </summary>
	[Serializable]
	public class FavoReward
	{		
		[XmlAttribute]
		public int Star0Reward;
		[XmlAttribute]
		public int Star1Reward;
		[XmlAttribute]
		public int Star2Reward;
		[XmlAttribute]
		public int Star3Reward;
		[XmlAttribute]
		public int Star4Reward;
		[XmlAttribute]
		public int SuitReward;
		[XmlAttribute]
		public int Suit20Reward;
		[XmlElement]
		public List<FavoRewardItem> FavoRewardItem;
	}
	
	/// <summary>
	/// Prop is a relative weight for FavoRewardRandomResult, so an item with Prop 0 is never
	/// picked.
	/// </summary>
	[Serializable]
	public class FavoRewardItem
	{
		[XmlAttribute]
		public int Id;
		[XmlAttribute]
		public int Type;
		[XmlAttribute]
		public int Amount;
		[XmlAttribute]
		public int Prop;
	}
	
	[Serializable]
	public class FavoNotReward
	{		
		[XmlElement]
		public List<FavoNotRewardItem> FavoNotRewardItem;
	}
	
	[Serializable]
	public class FavoNotRewardItem
	{
		[XmlAttribute]
		public int Id;
		[XmlAttribute]
		public int Type;
		[XmlAttribute]
		public int Amount;
		[XmlAttribute]
		public int Prop;
	}
	
	[Serializable]
	public class Favos
	{		
		[XmlElement]
		public List<Favo> Favo;
	}
	
	/// <summary>
	/// Group and Id together identify a Favo for FavoGet, and Prop weights it for FavoRandomResult.
	/// </summary>
	[Serializable]
	public class Favo
	{
		[XmlAttribute]
		public int Id;
		[XmlAttribute]
		public string Name;
		[XmlAttribute]
		public int Group;
		[XmlAttribute]
		public int Star;
		[XmlAttribute]
		public int Prop;
	}

[Serializable]
	public class OfferConfig
	{		
		[XmlElement]
		public OfferFirst OfferFirst;
		[XmlElement]
		public OfferLimit OfferLimit;
	}

	[Serializable]
	public class OfferFirst
	{		
		[XmlElement]
		public List<FirstItem> FirstItem;
	}
	
	/// <summary>
	/// Platform is an attribute while the rest are child elements, and the times are kept as
	/// strings.
	/// </summary>
	[Serializable]
	public class FirstItem
	{			
		[XmlAttribute]
		public string Platform;
		[XmlElement]
		public string Key;	
		[XmlElement]
		public string Name;	
		[XmlElement]
		public string ProductID;	
		[XmlElement]
		public string BeginTime;	
		[XmlElement]
		public string EndTime;
	}

	[Serializable]
	public class OfferLimit
	{		
		[XmlElement]
		public List<LimitItem> LimitItem;
	}
	
	[Serializable]
	public class LimitItem
	{			
		[XmlAttribute]
		public string Platform;
		[XmlElement]
		public string Key;	
		[XmlElement]
		public string Name;			
		[XmlElement]
		public string ProductID;	
		[XmlElement]
		public string BeginTime;	
		[XmlElement]
		public string EndTime;	
		[XmlElement]
		public float BonusPercent;		
		[XmlElement]
		public int BuyCount;
	}

/// <summary>
/// The game config, read once from Resources/ConfigSetting.xml, and its look-ups.
/// </summary>
public static class ConfigSettingModel
{
	/// <summary>
	/// Null until the first read of Instance, then reused for every later call.
	/// </summary>
	private static ConfigSetting instance;

	public static ConfigSetting Instance
	{
		get
		{
			// The asset is parsed on first use only; if Resources has no ConfigSetting asset, Load
			// returns null and reading text throws.
			if (instance == null)
			{
				instance = (ConfigSetting)SerializerHelper.Deserialize(typeof(ConfigSetting), UnityEngine.Resources.Load<UnityEngine.TextAsset>("ConfigSetting").text);
			}
			return instance;
		}
	}

	/// <summary>
	/// Nothing changes the config at run time and no newer version is ever fetched
	/// (UserModel.ConfigSettingVersionID stays empty), so there is nothing to save.
	/// </summary>
	public static void Save()
	{
	}

	/// <summary>
	/// The modes of the 1-coin column (Modes Id 0), in tile order.
	/// </summary>
	public static List<Mode> ModesDefaultOrderByIndex()
	{
		// Copies the list so sorting leaves the config's own order untouched for other callers.
		List<Mode> modes = new List<Mode>(ModesGet(0));
		// Modes with Index 3, 1, 2 come back as 1, 2, 3; equal Index values may swap, since
		// List.Sort is not stable.
		modes.Sort((a, b) => a.Index.CompareTo(b.Index));
		return modes;
	}

	/// <summary>
	/// betBaseIndex 0..4 is the column of a 1..5-coin bet; its amounts pay the whole bet.
	/// </summary>
	public static Mode ModeGetByBetBaseId(int betBaseIndex, int modeId)
	{
		// Null when the column has no mode with this Id.
		return ModesGet(betBaseIndex).Find(m => m.Id == modeId);
	}

	public static Mode ModeGetByUnLockLevel(int level)
	{
		// Returns the first mode in column 0 with this exact unlock level, or null if none has it.
		return ModesGet(0).Find(m => m.UnLockLevel == level);
	}

	private static List<Mode> ModesGet(int id)
	{
		// If no column has this Id, Find returns null and reading Mode throws
		// NullReferenceException, so an unknown column fails here rather than returning null.
		return Instance.Modes.Find(m => m.Id == id).Mode;
	}

	/// <summary>
	/// Experience needed to leave a level; past the table each level needs NeedExpAdd more than
	/// the one before.
	/// </summary>
	public static int NextLevelExpNeed(int level)
	{
		// Tracks the entry with the highest Index, for when level is not in the table.
		Level last = null;
		foreach (Level item in Instance.Levels.Level)
		{
			if (item.Index == level)
			{
				return item.NeedExp;
			}
			if (last == null || item.Index > last.Index)
			{
				last = item;
			}
		}
		// With a highest entry of Index 10 and NeedExp 500 and a NeedExpAdd of 50, level 13 needs
		// 500 + 50 * 3 = 650; an empty Level list leaves last null and throws here.
		return last.NeedExp + Instance.Levels.NeedExpAdd * (level - last.Index);
	}

	public static StoreItem StoreItemById(string id)
	{
		// Linear search with ordinal string equality, returning null when no item has this Id.
		return Instance.Store.StoreItem.Find(s => s.Id == id);
	}

	public static StoreItem StoreEVItemById(string id)
	{
		return Instance.StoreEV.StoreItem.Find(s => s.Id == id);
	}

	/// <summary>
	/// Matches Comparison&lt;StoreItem&gt;, so it can be passed to List.Sort.
	/// </summary>
	public static int StoreCompareByIndex(StoreItem a, StoreItem b)
	{
		return a.Index.CompareTo(b.Index);
	}

	public static int AchievementCompareByIndex(AchievementItem a, AchievementItem b)
	{
		return a.Index.CompareTo(b.Index);
	}

	public static AchievementItem AchievementItemGetById(string id)
	{
		return Instance.Achievement.AchievementItem.Find(a => a.Id == id);
	}

	/// <summary>
	/// Energy for one hand: the Amount of the highest FavoEnergyAdd whose Bet the bet reaches
	/// (0 below all), at most MaxAddAmount.
	/// </summary>
	public static int FavoEnergyGet(long chipBet)
	{
		// With adds of Bet 100 to 1, Bet 500 to 3 and Bet 1000 to 5, a bet of 700 reaches 100 and
		// 500 and gets 3, or 2 if MaxAddAmount is 2.
		FavoEnergyAdd best = null;
		foreach (FavoEnergyAdd add in Instance.FavoEnergy.FavoEnergyAdd)
		{
			// Keeping the highest reached Bet makes the result independent of list order.
			if (chipBet >= add.Bet && (best == null || add.Bet > best.Bet))
			{
				best = add;
			}
		}
		return best == null ? 0 : Math.Min(best.Amount, Instance.FavoEnergy.MaxAddAmount);
	}

	public static Favo FavoGet(int group, int id)
	{
		// Both Group and Id must match, and the result is null when none does.
		return Instance.Favos.Favo.Find(f => f.Group == group && f.Id == id);
	}

	public static Favo FavoRandomResult()
	{
		return RandomByProp(Instance.Favos.Favo, f => f.Prop);
	}

	public static FavoRewardItem FavoRewardRandomResult()
	{
		return RandomByProp(Instance.FavoReward.FavoRewardItem, f => f.Prop);
	}

	public static FavoNotRewardItem FavoNotRewardRandomResult()
	{
		return RandomByProp(Instance.FavoNotReward.FavoNotRewardItem, f => f.Prop);
	}

	/// <summary>
	/// Picks one item with a chance of its Prop over the sum of all Props.
	/// </summary>
	private static T RandomByProp<T>(List<T> items, Func<T, int> prop)
	{
		// Props are summed first so the draw spans all current weights.
		int total = 0;
		foreach (T item in items)
		{
			total += prop(item);
		}
		// The int overload excludes the upper bound, so pick runs from 0 to total - 1; with Props
		// 2, 3, 5 a pick of 4 leaves 2 after the first item and -1 after the second, which is
		// returned.
		int pick = UnityEngine.Random.Range(0, total);
		foreach (T item in items)
		{
			pick -= prop(item);
			// An item with Prop 0 subtracts nothing, so pick never crosses zero on it and it is
			// never returned.
			if (pick < 0)
			{
				return item;
			}
		}
		// Reached when the list is empty or all Props are 0, where Range(0, 0) gives 0; callers
		// then get null.
		return default(T);
	}
}

/// <summary>
/// The offers, read once from Resources/OfferConfig.xml.
/// </summary>
public static class OfferConfigModel
{
	/// <summary>
	/// Null until the first read of Instance.
	/// </summary>
	private static OfferConfig instance;

	/// <summary>
	/// Private, so other code reaches the offers only through the getters below.
	/// </summary>
	private static OfferConfig Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (OfferConfig)SerializerHelper.Deserialize(typeof(OfferConfig), UnityEngine.Resources.Load<UnityEngine.TextAsset>("OfferConfig").text);
			}
			return instance;
		}
	}

	public static FirstItem FirstItemGet()
	{
		// Always the first entry, whatever its Platform; an empty list throws
		// ArgumentOutOfRangeException.
		return Instance.OfferFirst.FirstItem[0];
	}

	public static LimitItem LimitItemGet()
	{
		// Same rule as FirstItemGet: the first entry regardless of Platform.
		return Instance.OfferLimit.LimitItem[0];
	}

	/// <summary>
	/// The offers are read-only, as the config is: nothing to save.
	/// </summary>
	public static void Save()
	{
	}
}
