/*
 * Holds fixed relative asset paths as shared read-only strings, so other code refers to each
 * prefab or effect by field name rather than repeating the literal; entries are grouped by a
 * leading "Prefabs/" or "Effects/" folder segment.
 */
namespace Mirror
{
    public static class Res
    {
        /// <summary>
        /// Fields are static readonly rather than const, so callers read the value at run time
        /// instead of compiling it into their own code. Several names differ from their paths (HERO
        /// points to "Prefabs/Player"), so search by path value when renaming assets.
        /// </summary>
        public static readonly string BOSS = "Prefabs/BOSS";
        public static readonly string HERO = "Prefabs/Player";
        public static readonly string HERO_HAPPY = "Prefabs/Player_Happy";
        public static readonly string HERO_CRYING = "Prefabs/Player_Cry";
        public static readonly string SUPPORT = "Prefabs/Support";
        public static readonly string SOLDIER = "Prefabs/Soldier";

        /// <summary>
        /// Pickup and drop objects also live under "Prefabs/"; only the folder segment, not the
        /// field name, sets where each asset is looked up.
        /// </summary>
        public static readonly string COIN_BAG_OBJECT = "Prefabs/CoinBag";
        public static readonly string SKILL_OBJECT = "Prefabs/SkillObject";
        public static readonly string TREASURE_BOX_OBJECT = "Prefabs/TreasureBoxObject";

        /// <summary>
        /// Effect paths use "Effects/"; each string must match the asset's name exactly, including
        /// letter case.
        /// </summary>
        public static readonly string FX_VANISH = "Effects/FX_VANISH";
        public static readonly string FX_TAP = "Effects/FX_Tap";
        public static readonly string FX_HOMMING_NORMAL = "Effects/FX_Normal_Atk_Homing";
        public static readonly string FX_HOMMING_CRITICAL = "Effects/FX_Critical_Atk_Homing";
        public static readonly string FX_HOMMING_TOYS = "Effects/FX_Toy_attack_homing";
        public static readonly string FX_ATTACK = "Effects/FX_Normal_Atk";
        public static readonly string FX_ATTACK_CRITICAL = "Effects/FX_Critical_Atk";
        public static readonly string FX_DMG_NORMAL = "Effects/FX_DMG_Text_Normal";
        public static readonly string FX_DMG_CRITICAL = "Effects/FX_DMG_Text_Critical";
        public static readonly string FX_DMG_TOYS = "Effects/FX_DMG_Text_Toy";
        public static readonly string FX_ENEMY_DISAPPEAR = "Effects/FX_Enemy_disappear";
        public static readonly string FX_POINTS_COINS = "Effects/Coin_points_text";
        public static readonly string FX_POINTS_CANDY = "Effects/Candy_points_text";
        public static readonly string FX_POINTS_ITEMS = "Effects/Item_points_text";
        public static readonly string FX_LEVEL_UP = "Effects/FX_Level_UP";
        public static readonly string FX_BREAK_LIMIT = "Effects/FX_Break_limit";
        public static readonly string FX_TOYS_EQUIP = "Effects/FX_Toy_equipment";
        public static readonly string FX_TOYS_UNEQUIP = "Effects/FX_Toy_unequip";
        public static readonly string FX_TOYS_UPGRADE = "Effects/FX_Toy_upgrade";
        public static readonly string FX_MEMORY_UPGRADE = "Effects/FX_Memory_Upgrade";
        public static readonly string FX_DROP_SKILL_IDLE_EFFECT = "Effects/FX_Drop_Skill_Idle_Effect";
        /// <summary>
        /// Its path's last segment does not match the field name.
        /// </summary>
        public static readonly string FX_DROP_SKILL_GET_EFFECT = "Effects/FX_Dropt_Skill_Image";
    }
}
