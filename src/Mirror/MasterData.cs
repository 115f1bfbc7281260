using CleverCrow.Fluid.FSMs;
using System.Collections.Generic;
using UnityEngine;

namespace Mirror {
    /// <summary>
    /// プレイヤーのレベル別ダメージデータ
    /// </summary>
    [System.Serializable]
    public class PlayerDamageData
    {
        public int level;
        /// <summary>
        /// Kept as text, so callers must parse it before any arithmetic. The same holds for the
        /// other string amounts, costs, HP, coin and rate fields in these tables.
        /// </summary>
        public string damage;
    }

    /// <summary>
    /// プレイヤーのレベル別コストデータ
    /// </summary>
    [System.Serializable]
    public class PlayerCostData
    {
        public int level;
        public string cost;
    }

    /// <summary>
    /// ログインボーナス
    /// </summary>
    [CreateAssetMenu]
    public class LoginBonusMasterData : ScriptableObject
    {
        public LoginBonusData[] loginBonusDatas;
    }

    /// <summary>
    /// ログインボーナスデータ
    /// </summary>
    [System.Serializable]
    public class LoginBonusData
    {
        /// <summary>
        /// Unity labels array elements in the Inspector with the first serialized string field.
        /// This private field is the one that supplies that label.
        /// </summary>
        [SerializeField] string idString;
        public int id;              // ログインボーナスの配布順番
        /// <summary>
        /// Unity stores enum fields by their numeric value. Reordering or renumbering EnumDict
        /// members changes what existing assets load into every enum field here.
        /// </summary>
        public EnumDict.LoginBonusType bonusType; // 配布種類
        public string bonusAmount; // 配布数
        /// <summary>
        /// 受け取り済みなら1. Kept in the player's save (UserData.loginBonusChecks), not in the table.
        /// </summary>
        public int check
        {
            get { return UserData.Instance.loginBonusChecks.Contains(id) ? 1 : 0; }
            set { if (value == 1 && check == 0) UserData.Instance.loginBonusChecks.Add(id); }
        }
    }

    /// <summary>
    /// ゲーム内アイテム一覧
    /// </summary>
    [CreateAssetMenu]
    public class GameItemMasterData : ScriptableObject
    {
        public GameItemData[] gameItemDatas;
    }

    /// <summary>
    /// ゲーム内で使うアイテム
    /// </summary>
    [System.Serializable]
    public class GameItemData
    {
        [SerializeField] string idString;
        public int id; // アイテムID
        public EnumDict.GameItemType type; // アイテム種類
        public Sprite sprite;
    }

    /// <summary>
    /// ミッションデータ
    /// </summary>
    [System.Serializable]
    public class MissionData
    {
        public string idString;
        public int id;
        public EnumDict.MissionConditionType conditionType;
        /// <summary>
        /// Read together with conditionType, which decides how this text is interpreted. The same
        /// pairing applies to reward and rewardValue.
        /// </summary>
        public string conditionValue;
        public EnumDict.MissionReward reward;
        public string rewardValue;
        public string name;
        public string bonusExplanation;
        public bool reward_loop; // 累計ミッションが繰り返すか

        /// <summary>
        /// For a looping total mission, the progress it goes on with once progress has met the
        /// goal, or -1 when no step is left.
        /// </summary>
        public int CanUpdateLoop(int progress)
        {
            return -1;
        }
    }

    /// <summary>
    /// ミッション
    /// </summary>
    [CreateAssetMenu]
    public class TotalMissionMasterData : ScriptableObject
    {
        public MissionData[] missionDatas;
    }

    /// <summary>
    /// 支援系
    /// </summary>
    [System.Serializable]
    public class SupportData
    {
        public string idString;
        public int id;
        public int rarity;
        public int maxLevel;
        public Sprite sprite;
        /// <summary>
        /// Each entry takes effect from its own openLevel. The array is read alongside the base
        /// rates below.
        /// </summary>
        public SupportEffectData[] effectDatas; // 支援の場合に使う
        public float baseAttackRate; // 攻撃だと
        public float baseGrowthRate;
        public float attackInterval;
        public EnumDict.SupportType supportAttackType; // 攻撃、コイン、スキルドロップ
        public EnumDict.ToysAttributeType attributeType;
        public GameObject attackAnimation;
        public float attackEffectPosY;
        public bool enableToBuy;
        public int amountToExchange;
        public string productName;
        public decimal price;

        // The shop rows' names for this toy's data (ShopScrollCell, ShopMenuPopup).

        /// <summary>
        /// The game's toys never sell out.
        /// </summary>
        public bool IsSoldOut() { return false; }

        /// <summary>
        /// Every toy of the game is an attacking one.
        /// </summary>
        public EnumDict.ToysStatusType supportType => EnumDict.ToysStatusType.Attack;
        public EnumDict.ItemType itemType => EnumDict.ItemType.토이;
        public string toyName => Utils.GetToysNameString(id);
        public string nameKey => "TXT_TOYSINFO_" + id + "_NAME";
        public string resultKey => "TXT_TOYSINFO_" + id + "_DESC";
        public int itemIdx => id;
        public SupportData data => this;

        /// <summary>
        /// What getting the toy gives: one toy, at level 1.
        /// </summary>
        public int resultValue => 1;
        public int level => 1;

        /// <summary>
        /// The held count of what the toy is exchanged for: the player's ribbons.
        /// </summary>
        public int count => (int)User.Ribbon;

        /// <summary>
        /// The merge count an icon highlights: the toy's max level (copies raise the level).
        /// </summary>
        public int needHighlightNumber => maxLevel;

        public float GetToysAttack() { return baseAttackRate; }
        public float GetToysAttackInterval() { return attackInterval; }
        public decimal GetPurchaseCost() { return price; }

        /// <summary>
        /// The game's toys have an attribute but no ratio per kind of toy, so the three give the
        /// attribute's name.
        /// </summary>
        public string GetAttributeDamageRatioString() { return Utils.GetAttributeName(attributeType); }
        public string GetAttributeTrapRatioString() { return Utils.GetAttributeName(attributeType); }
        public string GetAttributeBuildingRatioString() { return Utils.GetAttributeName(attributeType); }

        /// <summary>
        /// The owned level of the toy (0 when not owned); an upgrade raises the attack only, so
        /// the interval has no upgrade level and keeps its value.
        /// </summary>
        public int upgradeLevel => UserData.Instance.userToys.userToys.Find(o => o.id == id)?.level ?? 0;
        public float GetUpgradeOutput(int levels) { return TextManager.Instance.GetToysDamage(id, upgradeLevel + levels); }
        public int upgradeIntervalLevel => 0;
        public float GetUpgradeIntervalOutput() { return attackInterval; }
    }

    /// <summary>
    /// 効果
    /// </summary>
    [System.Serializable]
    public class SupportEffectData
    {
        [SerializeField] string levelString;
        public int openLevel; // 開放するレベル
        public EnumDict.StatusBuffType buffType; // 攻撃時に追加ダメージ、支援の場合はバフを付与
        public float value; // 追加ダメージ値、バフだと%
    }

    /// <summary>
    /// トイあつめ
    /// </summary>
    [CreateAssetMenu]
    public class SupportMasterData : ScriptableObject
    {
        public SupportData[] supportDatas;
    }


    /// <summary>
    /// 勇者の記憶
    /// </summary>
    [System.Serializable]
    public class MemoryData
    {
        public string idString;
        public int id;
        public int rarity;
        public Sprite sprite;
        public EnumDict.StatusBuffType buffType;
        public int amountToExchange;
    }

    /// <summary>
    /// 勇者の記憶
    /// </summary>
    [CreateAssetMenu]
    public class MemoryMasterData : ScriptableObject
    {
        public MemoryData[] memoryDatas;
    }


    /// <summary>
    /// 勇者の記憶 - バフレベルデータリスト
    /// </summary>
    [System.Serializable]
    public class MemoryBuffDataList
    {
        public int id;
        /// <summary>
        /// Renaming a serialized field such as this one drops the values that existing assets saved
        /// under the old name.
        /// </summary>
        public List<MemoryBuffData> buff_list;
    }

    /// <summary>
    /// 勇者の記憶 - バフレベルデータ
    /// </summary>
    [System.Serializable]
    public class MemoryBuffData
    {
        public int level;
        public float buff;
    }


    /// <summary>
    /// 勇者の記憶 - コストレベルデータリスト
    /// </summary>
    [System.Serializable]
    public class MemoryCostDataList
    {
        public int rare;
        /// <summary>
        /// Grouped per rare value, whereas the buff lists are grouped per id.
        /// </summary>
        public List<MemoryCostData> cost_list;
    }

    /// <summary>
    /// 勇者の記憶 - コストレベルデータ
    /// </summary>
    [System.Serializable]
    public class MemoryCostData
    {
        public int level;
        public string cost;
    }


    /// <summary>
    /// ステージ別の敵HP
    /// </summary>
    [System.Serializable]
    public class TekiHpData
    {
        public int stage;
        public string hp;
    }

    /// <summary>
    /// ステージ別の敵コイン
    /// </summary>
    [System.Serializable]
    public class TekiCoinData
    {
        public int stage;
        public string coin;
    }

    /// <summary>
    /// スキルデータ
    /// </summary>
    [System.Serializable]
    public class SkillData
    {
        [SerializeField] string idString;
        public int id;
        public Sprite sprite;
        public EnumDict.SkillType type;
        public string effectName;
        public float coolTime;
        public float defaultValue;
        public float defaultDuration;
        public float levelUpValue;

        // The skill rows' names for this skill's data (SkillChangeScrollCell).
        public EnumDict.SkillType skillType => type;
        public string skillName => Utils.GetSKillNameString(id);

        /// <summary>
        /// The skill's icon is its sprite, found by this name (ResourcesComponent.GetSkillIcon).
        /// </summary>
        public string skillIconNane => id.ToString();

        public SkillData GetData() { return this; }

        /// <summary>
        /// The effect at a level: the default value at level 1, plus levelUpValue a level.
        /// </summary>
        public float GetSkillEffectValue(int level) { return defaultValue + levelUpValue * (level - 1); }
    }

    /// <summary>
    /// スキルデータ (MasterData)
    /// </summary>
    [CreateAssetMenu]
    public class SkillMasterData : ScriptableObject
    {
        public SkillData[] skillDatas;
    }

    /// <summary>
    /// スキルセットベース
    /// </summary>
    public class SkillOwned
    {
        /// <summary>
        /// This class is not marked Serializable and its fields are private. Unity never saves them
        /// in an asset or scene.
        /// </summary>
        int skillId;
        int skillLevel;
    }

    /// <summary>
    /// スキルセットベース
    /// </summary>
    public class SkillProperties
    {
        /// <summary>
        /// This class is not marked Serializable, so Unity does not persist these fields.
        /// </summary>
        int skillId;
        string name;
        string desc;
        EnumDict.SkillType type;
    }

    /// <summary>
    /// スキルレベル
    /// </summary>
    public class SkillLevel
    {
        /// <summary>
        /// This class is not marked Serializable, so these timers and values exist only at runtime.
        /// </summary>
        int skillId;
        int level;
        int value;
        float chargingTimer;
        float usingTimer;
    }

    /// <summary>
    /// スキルレート
    /// </summary>
    [System.Serializable]
    public class SkillRateData
    {
        public int number;
        public string rate;
    }

    /// <summary>
    /// スキルレベル
    /// </summary>
    [System.Serializable]
    public class SkillCostData
    {
        public int level;
        public string cost;
    }

    /// <summary>
    /// トイ購入コスト
    /// </summary>
    [System.Serializable]
    public class ToysCostData
    {
        public int level;
        public string cost;
    }

    /// <summary>
    /// 変換辞書
    /// </summary>
    [System.Serializable]
    public class TextTable
    {
        public string keyword;
        public string ja;
        public string ko;
        public string en;

        public string Key
        {
            get { return keyword; }
        }

        public string GetValue(EnumDict.Language language)
        {
            switch (language)
            {
                case EnumDict.Language.English:
                    return en;
                case EnumDict.Language.Korean:
                    return ko;
                default:
                    return ja;
            }
        }
    }

    [System.Serializable]
    public class ScenarioData
    {
        /// <summary>
        /// Same shape as TextTable: a keyword plus one string per language. Adding a language means
        /// extending both classes.
        /// </summary>
        public string keyword;
        public string ja;
        public string ko;
        public string en;
    }

    [System.Serializable]
    public class ScenarioEventData
    {
        public int talkIndex;
        public int charaType;
        public int actionType;
        public string message;
        public bool inactiveNPC;
        public bool inactiveMChara;
        public bool inactivePopup;
        public string function;
        public string arg;
        public string blackOut;
        public bool isTextShow;
        public string scenarioText;
    }

    /// <summary>
    /// キャラクター会話進捗リスト
    /// </summary>
    [CreateAssetMenu]
    public class ScenarioProgressMasterData : ScriptableObject
    {
        public ScenarioProgressData[] progressDatas;
    }

    [System.Serializable]
    public class ScenarioProgressData
    {
        [SerializeField] string storyId;
        public int id;
        public int stageToNext;
        public EnumDict.ScenarioBonusTyp bonusType;
        /// <summary>
        /// Read together with bonusType, which decides how this text is interpreted.
        /// </summary>
        public string bonusValue;
        public EnumDict.ScenarioTutorialType tutorialType;
    }

    /// <summary>
    /// シナリオイメージデータリスト
    /// </summary>
    [CreateAssetMenu]
    public class ScenarioImageMasterData : ScriptableObject
    {
        public ScenarioImageData[] imageData;
    }

    /// <summary>
    /// シナリオメインキャラテキストデータリスト
    /// </summary>
    [CreateAssetMenu]
    public class ScenarioMCMasterData : ScriptableObject
    {
        public ScenarioMCData[] mcDatas;
    }

    /// <summary>
    /// シナリオNPCデータリスト
    /// </summary>
    [CreateAssetMenu]
    public class ScenarioNPCMasterData : ScriptableObject
    {
        public ScenarioNPCData[] npcDatas;
    }
    [CreateAssetMenu]
    public class ScenarioNPC2MasterData : ScriptableObject
    {
        /// <summary>
        /// Shares ScenarioNPCData with ScenarioNPCMasterData, so any change to that element type
        /// affects both asset kinds.
        /// </summary>
        public ScenarioNPCData[] npcDatas;
    }

    /// <summary>
    /// シナリオ　ポートレイトimgデータ
    /// </summary>
    [System.Serializable]
    public class ScenarioSpriteData
    {
        [SerializeField] string idString;
        public int id;
        public Sprite sprite;
    }

    /// <summary>
    /// SE情報ベース
    /// </summary>
    public class SEChannel
    {
        /// <summary>
        /// Runtime-only: the class is not Serializable and holds a live AudioSource reference.
        /// </summary>
        public int priority;
        public EnumDict.ACIndex clipIndex;
        public AudioSource aSource;

    }

    /// <summary>
    /// 振動の種類
    /// </summary>
    public enum HapticTypes
    {
        /// <summary>
        /// The values are explicit. Anything that stores or passes these as integers depends on
        /// these exact numbers, and None is the highest value.
        /// </summary>
        Selection = 0,
        Success = 1,
        Warning = 2,
        Failure = 3,
        LightImpact = 4,
        MediumImpact = 5,
        HeavyImpact = 6,
        None = 7,
    }
}
