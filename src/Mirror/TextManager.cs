/*
 * Loads the game's text table and numeric balance tables from JSON at startup and answers lookups
 * into them. Awake registers the instance, keeps its object across scene loads, fills the tables
 * through Init and then hands text lookup to the localization resolver. Text is found by a key
 * made from a TextType name plus an optional number. Numeric tables are searched by level, id,
 * rarity or stage, and their string values are parsed on each call.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

namespace Mirror
{
	public class TextManager : Singleton<TextManager>
	{
		private void Awake()
		{
			// An instance already registered is kept, but this object is still marked to survive
			// scene loads.
			if (TextManager.instance == null)
			{
				TextManager.instance = this;
			}
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			MasterDataManager.Init();
			// Init runs before the resolver is set, so the tables are filled before any
			// localization lookup reaches GetText.
			this.Init();
			// The localization terms (I2) are keys of the same text tables.
			I2.Loc.ScriptLocalization.Resolver = this.GetText;
		}

		/// <summary>
		/// Text always comes from the JsonReaderWriter on this object. The numeric tables come from
		/// the first one GetComponentInChildren finds on this object or its children, falling back
		/// to the cached jsonReader only when none is found. Each call replaces every list.
		/// </summary>
		public void Init()
		{
			this.textTables = base.gameObject.GetComponent<JsonReaderWriter>().LoadTexts(this.TEXT_FILE_PATH);
			this.jsonReader = base.gameObject.GetComponent<JsonReaderWriter>();
			JsonReaderWriter componentInChildren = base.gameObject.GetComponentInChildren<JsonReaderWriter>();
			if (componentInChildren != null)
			{
				this.playerDamageList = componentInChildren.LoadPlayerDamageData(this.PLAYER_DAMAGE_FILE_PATH);
				this.playerCostList = componentInChildren.LoadPlayerCostData(this.PLAYER_COST_FILE_PATH);
				this.toysDamageList = componentInChildren.LoadToysDamageData(this.TOYS_DAMAGE_FILE_PATH);
				this.toysCostList = componentInChildren.LoadToysCostData(this.TOYS_COST_FILE_PATH);
				this.memoryBuffList = componentInChildren.LoadMemoryBuffData(this.MEMORY_BUFF_FILE_PATH);
				this.memoryCostList = componentInChildren.LoadMemoryCostData(this.MEMORY_COST_FILE_PATH);
				this.skillRateList = componentInChildren.LoadSkillRateData(this.SKILL_RATE_FILE_PATH);
				this.skillCostList = componentInChildren.LoadSkillCostData(this.SKILL_COST_FILE_PATH);
				this.tekiHpList = componentInChildren.LoadTekiHpData(this.TEKI_HP_FILE_PATH);
				this.tekiCoinList = componentInChildren.LoadTekiCoinData(this.TEKI_COIN_FILE_PATH);
				return;
			}
			this.playerDamageList = this.jsonReader.LoadPlayerDamageData(this.PLAYER_DAMAGE_FILE_PATH);
			this.playerCostList = this.jsonReader.LoadPlayerCostData(this.PLAYER_COST_FILE_PATH);
			this.toysDamageList = this.jsonReader.LoadToysDamageData(this.TOYS_DAMAGE_FILE_PATH);
			this.toysCostList = this.jsonReader.LoadToysCostData(this.TOYS_COST_FILE_PATH);
			this.memoryBuffList = this.jsonReader.LoadMemoryBuffData(this.MEMORY_BUFF_FILE_PATH);
			this.memoryCostList = this.jsonReader.LoadMemoryCostData(this.MEMORY_COST_FILE_PATH);
			this.skillRateList = this.jsonReader.LoadSkillRateData(this.SKILL_RATE_FILE_PATH);
			this.skillCostList = this.jsonReader.LoadSkillCostData(this.SKILL_COST_FILE_PATH);
			this.tekiHpList = this.jsonReader.LoadTekiHpData(this.TEKI_HP_FILE_PATH);
			this.tekiCoinList = this.jsonReader.LoadTekiCoinData(this.TEKI_COIN_FILE_PATH);
		}

		/// <summary>
		/// Appends id unless it is -1: TutorialTitle with id 3 looks up "TutorialTitle3". A missing
		/// key makes Find return null, and the resulting NullReferenceException is logged and an
		/// empty string returned. The language defaults to Japanese, not the user's option.
		/// </summary>
		public string GetText(TextManager.TextType textType, int id = -1, EnumDict.Language language = EnumDict.Language.Japanese)
		{
			string result = string.Empty;
			string key;
			if (id == -1)
			{
				key = textType.ToString();
			}
			else
			{
				key = textType.ToString() + id.ToString();
			}
			try
			{
				result = this.textTables.Find((TextTable tt) => tt.Key == key).GetValue(language);
			}
			catch (NullReferenceException ex)
			{
				Debug.Log(ex);
			}
			return result;
		}

		/// <summary>
		/// The key's text in the current language (the saved option); an unknown key gives an
		/// empty string.
		/// </summary>
		public string GetText(string key)
		{
			TextTable textTable = this.textTables.Find((TextTable tt) => tt.Key == key);
			if (textTable == null)
			{
				return string.Empty;
			}
			return textTable.GetValue((EnumDict.Language)UserData.Instance.userOption.language);
		}

		/// <summary>
		/// Collects the Japanese texts for key1, key2, … until one is empty, with at most 100
		/// entries. The array grows by one per hit, so array[i] is always its new last slot. For
		/// "TutorialTitle2" it reads "TutorialTitle21", "TutorialTitle22" and so on.
		/// </summary>
		public string[] GetTutorialDescTextArray(string key)
		{
			string[] array = new string[100];
			Array.Resize<string>(ref array, 0);
			for (int i = 0; i < 100; i++)
			{
				string textKey = key + (i + 1).ToString();
				string result = this.textTables.Find((TextTable tt) => tt.Key == textKey).GetValue(EnumDict.Language.Japanese);
				if (result != string.Empty)
				{
					Array.Resize<string>(ref array, array.Length + 1);
					array[i] = result;
				}
				else
				{
					// Setting i to 100 ends the loop, so entries after the first empty one are
					// never read.
					i = 100;
				}
			}
			return array;
		}

		/// <summary>
		/// The level must be in the table. Damage is stored as a decimal string, so
		/// BigInteger.Parse allows any number of digits, and a non-numeric string throws
		/// FormatException.
		/// </summary>
		public BigInteger GetPlayerDamage(int level)
		{
			string strAttack = this.playerDamageList.Find((PlayerDamageData pd) => pd.level == level).damage;
			return BigInteger.Parse(strAttack);
		}

		/// <summary>
		/// Divides the damage by 1000 once per level above 1, with at most eleven divisions. A
		/// quotient under 10000 is returned as plain digits. Otherwise it gets a K, M or B suffix.
		/// Example: level 1, damage 123456 does not end in 000, and dividing by 10 gives 12345, so
		/// the result is "123.4K".
		/// </summary>
		public string GetPlayerDamageString(int level)
		{
			string attack = this.playerDamageList.Find((PlayerDamageData pd) => pd.level == level).damage;
			int pow = Mathf.Min(level - 1, 11);
			BigInteger num = BigInteger.Parse("1000");
			BigInteger bigInteger = BigInteger.Parse(attack) / BigInteger.Pow(num, pow);
			BigInteger bigInteger2 = BigInteger.Parse("10");
			if (bigInteger >= BigInteger.Pow(bigInteger2, 4))
			{
				string str = bigInteger.ToString();
				bool reduced = false;
				// A quotient ending in 000 is divided by 1000 and flagged; the M and B branches
				// then multiply it by 100.
				if (str.EndsWith("000"))
				{
					reduced = true;
					bigInteger /= num;
				}
				bigInteger /= bigInteger2;
				string unit = "K";
				bool largeUnit = false;
				// After the divide by 10, values of 10^16 or more get B (divided by 10^15) and
				// values of 10^13 or more get M (divided by 10^12). Anything smaller keeps K.
				if (bigInteger >= BigInteger.Pow(bigInteger2, 16))
				{
					if (reduced)
					{
						bigInteger *= BigInteger.Pow(bigInteger2, 2);
					}
					largeUnit = true;
					bigInteger /= BigInteger.Pow(bigInteger2, 15);
					unit = "B";
				}
				else if (bigInteger >= BigInteger.Pow(bigInteger2, 13))
				{
					if (reduced)
					{
						bigInteger *= BigInteger.Pow(bigInteger2, 2);
					}
					largeUnit = true;
					bigInteger /= BigInteger.Pow(bigInteger2, 12);
					unit = "M";
				}
				bool withPlus = false;
				string text = bigInteger.ToString();
				bool fourDigits = false;
				// With four or more digits, a trailing 000 adds "+". A flagged K value uses the
				// four-digit form without a dot instead.
				if (text.Length >= 4)
				{
					if (text.EndsWith("000"))
					{
						withPlus = true;
					}
					else if (reduced && !largeUnit)
					{
						fourDigits = true;
					}
				}
				// Gives the first three digits, a dot and the fourth digit if there is one. The
				// Min calls keep each Substring in range for shorter texts.
				string result = string.Concat(new string[]
				{
					text.Substring(0, Mathf.Min(3, text.Length)),
					".",
					text.Substring(Mathf.Min(3, text.Length), Mathf.Min(1, text.Length - Mathf.Min(3, text.Length))),
					unit,
					withPlus ? "+" : ""
				});
				if (fourDigits)
				{
					result = text.Substring(0, Mathf.Min(4, text.Length)) + unit;
				}
				return result;
			}
			return bigInteger.ToString();
		}

		public BigInteger GetPlayerCost(int level)
		{
			string strCost = this.playerCostList.Find((PlayerCostData pd) => pd.level == level).cost;
			return BigInteger.Parse(strCost);
		}

		/// <summary>
		/// The id's list is found first, then the level's entry inside it, and both must exist.
		/// </summary>
		public float GetToysDamage(int id, int level)
		{
			List<ToysDamageData> list = this.toysDamageList.Find((ToysDamageDataList tdl) => tdl.id == id).attack_rate_list;
			return list.Find((ToysDamageData td) => td.level == level).attack_rate;
		}

		public BigInteger GetToysCost(int level)
		{
			string strCost = this.toysCostList.Find((ToysCostData td) => td.level == level).cost;
			return BigInteger.Parse(strCost);
		}

		public float GetMemoryBuff(int id, int level)
		{
			List<MemoryBuffData> list = this.memoryBuffList.Find((MemoryBuffDataList mbl) => mbl.id == id).buff_list;
			return list.Find((MemoryBuffData mb) => mb.level == level).buff;
		}

		/// <summary>
		/// Looks up by rarity (the rare field), then level. Unlike the other costs it is parsed as
		/// int, so the value must fit Int32.
		/// </summary>
		public int GetMemoryCost(int rarity, int level)
		{
			List<MemoryCostData> list = this.memoryCostList.Find((MemoryCostDataList mcl) => mcl.rare == rarity).cost_list;
			return int.Parse(list.Find((MemoryCostData mc) => mc.level == level).cost);
		}

		public BigInteger GetSkillCost(int level)
		{
			string strCost = this.skillCostList.Find((SkillCostData sc) => sc.level == level).cost;
			return BigInteger.Parse(strCost);
		}

		/// <summary>
		/// HasTekiHp tests the same stage match without parsing, so a caller can check a stage
		/// first.
		/// </summary>
		public BigInteger GetTekiHp(int stageNo)
		{
			string strHp = this.tekiHpList.Find((TekiHpData td) => td.stage == stageNo).hp;
			return BigInteger.Parse(strHp);
		}

		// The stage rises only to a stage this table holds (0 to 100).
		public bool HasTekiHp(int stageNo)
		{
			return this.tekiHpList.Exists((TekiHpData td) => td.stage == stageNo);
		}

		public BigInteger GetTekiCoin(int stageNo)
		{
			string strCoin = this.tekiCoinList.Find((TekiCoinData td) => td.stage == stageNo).coin;
			return BigInteger.Parse(strCoin);
		}

		private readonly string TEXT_FILE_PATH = "Json/TEXT/text";

		private readonly string KEYWORD_SKILL_NAME = "SKILL_NAME";

		private readonly string KEYWORD_SKILL_DESC = "SKILL_DESC";

		private readonly string KEYWORD_TOYS_NAME = "TOYS_NAME";

		private readonly string KEYWORD_TOYS_DESC = "TOYS_DESC";

		private readonly string KEYWORD_MEMORY_NAME = "MEMORY_NAME";

		private readonly string KEYWORD_MEMORY_DESC = "MEMORY_DESC";

		private readonly string KEYWORD_SCENARIO_TALKER = "SCENARIO_TALKER";

		private readonly string KEYWORD_TUTORIAL_TITLE = "TUTORIAL_TITLE";

		private readonly string KEYWORD_CAUTION_TITLE = "CAUTION_TITLE";

		private readonly string KEYWORD_CAUTION_ABOUT_SAVE_DATA = "CAUTION_ABOUT_SAVE_DATA";

		private readonly string PLAYER_DAMAGE_FILE_PATH = "Json/PlayerDamageList/player_damage_list";

		private readonly string PLAYER_COST_FILE_PATH = "Json/PlayerCostList/player_cost_list";

		private readonly string TOYS_DAMAGE_FILE_PATH = "Json/ToysDamageList/toys_damage_list_";

		private readonly string TOYS_COST_FILE_PATH = "Json/ToysCostList/toys_cost_list";

		private readonly string MEMORY_BUFF_FILE_PATH = "Json/MemoryBuffList/memory_buff_list_";

		private readonly string MEMORY_COST_FILE_PATH = "Json/MemoryCostList/memory_cost_list";

		private readonly string SKILL_RATE_FILE_PATH = "Json/SkillRateList/skill_rate_list";

		private readonly string SKILL_COST_FILE_PATH = "Json/SkillCostList/skill_cost_list";

		private readonly string TEKI_HP_FILE_PATH = "Json/TekiHpList/teki_hp_list";

		private readonly string TEKI_COIN_FILE_PATH = "Json/TekiCoinList/teki_coin_list";

		/// <summary>
		/// Filled by Init. Each lookup scans these lists with List.Find.
		/// </summary>
		private List<TextTable> textTables;

		private List<PlayerDamageData> playerDamageList;

		private List<PlayerCostData> playerCostList;

		private List<ToysDamageDataList> toysDamageList;

		private List<ToysCostData> toysCostList;

		private List<MemoryBuffDataList> memoryBuffList;

		private List<MemoryCostDataList> memoryCostList;

		private List<SkillRateData> skillRateList;

		private List<SkillCostData> skillCostList;

		private List<TekiHpData> tekiHpList;

		private List<TekiCoinData> tekiCoinList;

		private JsonReaderWriter jsonReader;

		/// <summary>
		/// The member names serve as text-key prefixes through ToString, so renaming one changes
		/// the keys that GetText looks up.
		/// </summary>
		public enum TextType
		{
			None,
			SkillName,
			SkillDesc,
			ToysName,
			ToysDesc,
			MemoryName,
			MemoryDesc,
			ScenarioTalker,
			TutorialTitle,
			CautionTitle,
			CautionAboutSaveData
		}
	}
}
