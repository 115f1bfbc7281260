/*
 * Holds the game's tuning values and shared identifiers as static fields of one static class,
 * which other code reads by name. The groups cover object-container and pool names, enemy timing,
 * level and skill caps and costs, toy, memory, boss, idle, ad and treasure-box values, and the
 * scenario steps at which features are enabled. Most entries are strings, ints, floats, a few
 * bools and Unity Colors. The class has no methods, so no call order applies.
 */
using UnityEngine;

namespace Mirror
{
	public static class Consts
	{
		// Test flag
		public static bool IS_TEST = false;
		/// <summary>
		/// Unlike the readonly fields below, IS_TEST and VERSION are plain static fields and can be
		/// reassigned while the game runs.
		/// </summary>
		public static string VERSION = "3.7.1.6";

		// Game Object names
		public static readonly string OBJECTS_CONTAINER = "ObjectsContainer";
		public static readonly string PARTICLES_CONTAINER = "ParticlesContainer";

		// Pool IDs
		public static readonly string POOL_PLAY = "Play";
		public static readonly string POOL_PARTICLES = "Particles";
		public static readonly string POOL_SKILL = "Skill";

		// Game speed
		public static readonly float GAME_SPEED = 2.0f;

		// Enemy motion factors
		public static readonly float DISTANCE_ENEMIES_TO_TARGET = -2.2f;
		public static readonly float NEW_ENEMY_TIME = 1.3f;
		public static readonly int MAX_ENEMIES = 10;
		public static readonly float ENEMIES_SPEED = 3f;

		// The number of characters excluding doodle
		public static readonly int NB_SUPPORT_CHARACTERS = 5;

		// Critical enemy hit rate 
		public static readonly int CRITICAL_ENEMY_RATE = 20;

		// Max number of stages
		public static readonly int MAX_STAGE_NO = 5;

		// MaxValue displayed when the amount of inventory items is more than maxvalue
		public static readonly string MAX_ITEM_AMOUNT = "INF";

		// Colors to represent state
		public static readonly Color LEVEL_DEFAULT_TEXT_COLOR = new Color(149 / 255f, 72 / 255f, 37 / 255f);
		/// <summary>
		/// Each channel is a 0–255 value divided by 255f to fit Unity's 0–1 Color range; 38/255f is
		/// about 0.149 on all three channels, giving a dark gray.
		/// </summary>
		public static readonly Color LEVEL_MAX_TEXT_COLOR = new Color(38 / 255f, 38 / 255f, 38 / 255f);

		/// <summary>
		/// Same RGB as LEVEL_DEFAULT_TEXT_COLOR, (149, 72, 37), but it is a separate field, so
		/// changing one leaves the other as it is.
		/// </summary>
		public static readonly Color BUFF_TEXT_DEFAULT_COLOR = new Color(149 / 255f, 72 / 255f, 37 / 255f);
		public static readonly Color BUFF_TEXT_LOCKED_COLOR = new Color(230 / 255f, 150 / 255f, 60 / 255f);

		// Player
		// Image variation bg stage step
		public static readonly int BG_IMAGE_CHANGE_STAGE_1 = 25;
		/// <summary>
		/// Both steps, 25 and 50, lie below PLAYER_MAX_LEVEL of 100.
		/// </summary>
		public static readonly int BG_IMAGE_CHANGE_STAGE_2 = 50;
		public static readonly int PLAYER_MAX_LEVEL = 100;

		// Level break restrictions step
		public static readonly int BREAK_LIMIT_THRESHOLD = 5;

		// Level up
		public static readonly int BASE_LEVEL_UP_COST = 1;
		public static readonly float PLAYER_GROWTH_RATE = 1.05f;

		// Skill
		public static readonly int SKILL_ID_MIN = 0;
		public static readonly int SKILL_MAX_LEVEL = 100;

		// Skill upgrade
		public static readonly int BASE_SKILL_COST = 2;
		/// <summary>
		/// Stored as a string, unlike BASE_SKILL_COST, so it cannot be used in cost arithmetic.
		/// </summary>
		public static readonly string DEFAULT_SKILL_LAST_UPGRADE_COST = "-";
		public static readonly float SKILL_GROWTH_RATE = 1.1f;

		public static readonly int SKILL_EQUIP_COUNT = 4;
		public static readonly int STEP_FOR_SKILL_DROP = 5;


		// Toys
		public static readonly int BASE_TOYS_EXP = 30;
		public static readonly float BASE_TOYS_GROWTH_RATE = 1.1f;
		public static readonly int PURCHASE_TARGET_TOYS_RARITY = 1;
		public static readonly int EXCHANGE_TARGET_TOYS_RARITY = 1;

		// Memory Buff: available amount of equipping toys
		public static readonly int MEMORY_MAX_LEVEL = 20;
		/// <summary>
		/// Both opening levels, 10 and 18, are within MEMORY_MAX_LEVEL of 20.
		/// </summary>
		public static readonly int MEMORY_BUFF_OPEN_LEVEL1 = 10;
		public static readonly int MEMORY_BUFF_OPEN_LEVEL2 = 18;


		// Reincarnation: Will be able to get treasure on the next day, after accomplshing the condition
		public static readonly int REINCARNATION_ACTIVATE_COUNT = 5;
		public static readonly int REINCARNATION_ACTIVATE_HOURS = 24;

		// Teki
		public static readonly float TEKI_SPAWN_TIME = 60.0f;
		public static readonly float TEKI_DESPAWN_TIME = 30.0f;

		// Boss stage step
		public static readonly int STEP_FOR_BOSS = 10;
		public static readonly int STEP_FOR_GATEKEEPER = 5;
		public static readonly float BOSS_TIMER = 600;
		public static readonly float LEFT_BOSS_TIME_KILL_INSTANTLY = 1.5f;
		public static readonly float LEFT_BOSS_TIME_KILL_EASILY = 3;
		public static readonly float KILL_INSTANTLY_BONUS = 5;
		public static readonly float KILL_EASILY_BONUS = 2;

		// Idle
		public static readonly int IDLE_BONUS_LIMIT_MINUTES = 480;
		/// <summary>
		/// 480 minutes is 8 hours, and 480 / 15 gives 32 spans of IDLE_BONUS_UP_TIME_SPAN.
		/// </summary>
		public static readonly int IDLE_BONUS_ACTIVATE_MINUTES = 10;
		public static readonly int IDLE_BONUS_UP_TIME_SPAN = 15;
		public static readonly float IDLE_BONUS_UP_VALUE = 0.5f;

		// data storing
		public static readonly float AUTO_SAVE_DURATION = 30.0f;

		// Rewarded
		public static readonly float AD_COIN_BONUS_RANDOM_RATE_MIN = 1.0f;
		/// <summary>
		/// The coin and candy ranges share the same bounds, 1.0 to 1.4, but are separate fields, so
		/// either can be tuned alone.
		/// </summary>
		public static readonly float AD_COIN_BONUS_RANDOM_RATE_MAX = 1.4f;
		public static readonly float AD_CANDY_BONUS_RANDOM_RATE_MIN = 1.0f;
		public static readonly float AD_CANDY_BONUS_RANDOM_RATE_MAX = 1.4f;

		// Rewarded Ad
		public static readonly int REVENGE_AD_RESET_COUNT = 3;
		public static readonly int REVENGE_AD_BONUS_UP_RATE = 1;

		// Treasure Box
		public static readonly float TREASURE_BOX_SPAWN_INTERVAL_SEC = 60;
		/// <summary>
		/// 60 and 30 seconds, the same pair of values as TEKI_SPAWN_TIME and TEKI_DESPAWN_TIME.
		/// </summary>
		public static readonly float TREASURE_BOX_DESPAWN_INTERVAL_SEC = 30;
		public static readonly int TREASURE_BOX_AD_CANDY_AMOUNT = 500;
		public static readonly int TREASURE_BOX_AD_RIBBON_AMOUNT = 5;



		// Firebase Analytics
		public static readonly bool ISFIREBASETEST = true;

		// scenario trigger
		public static readonly int SCENARIO_STEP_PLAYER_MENU_ENABLE = 3;
		public static readonly int SCENARIO_STEP_TOYS_ENABLE = 5;
		/// <summary>
		/// Challenge and shop share step 8, so both become enabled at the same step; the other
		/// steps rise strictly from 3 to 20.
		/// </summary>
		public static readonly int SCENARIO_STEP_CHALLENGE_ENABLE = 8;
		public static readonly int SCENARIO_STEP_SHOP_ENABLE = 8;
		public static readonly int SCENARIO_STEP_TREASUREBOX_ENABLE = 9;
		public static readonly int SCENARIO_STEP_SKILL_ENABLE = 11;
		public static readonly int SCENARIO_STEP_MEMORY_ENABLE = 15;
		public static readonly int SCENARIO_STEP_REINCARNATE_ENABLE = 20;
	}
}
