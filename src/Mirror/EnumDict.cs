namespace Mirror
{
	// Token: 0x0200001B RID: 27
	[Il2CppDummyDll.TokenAttribute(Token = "0x200001B")]
	public static class EnumDict
	{
		/// <summary>
		/// The largest item amount kept: the float range, beyond which BigNumberUtil.ConvertToFloat
		/// can't follow.
		/// </summary>
		public static readonly System.Numerics.BigInteger ItemAmountMax = new System.Numerics.BigInteger(float.MaxValue);

		// Token: 0x0200022F RID: 559
		[Il2CppDummyDll.TokenAttribute(Token = "0x200022F")]
		public enum ACIndex : int
		{
			// Token: 0x04000B8B RID: 2955
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B8B")]
			None,
			// Token: 0x04000B8C RID: 2956
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B8C")]
			BGM_NORMAL_BATTLE = 1000,
			// Token: 0x04000B8D RID: 2957
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B8D")]
			BGM_BOSS_BATTLE,
			// Token: 0x04000B8E RID: 2958
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B8E")]
			BGM_GATEKEEPER_BATTLE,
			// Token: 0x04000B8F RID: 2959
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B8F")]
			BGM_TITLE,
			// Token: 0x04000B90 RID: 2960
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B90")]
			BGM_STORY,
			// Token: 0x04000B91 RID: 2961
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B91")]
			BGM_ENDING,
			// Token: 0x04000B92 RID: 2962
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B92")]
			SE_TAP_SOLDIER = 2000,
			// Token: 0x04000B93 RID: 2963
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B93")]
			SE_TAP_FLOOR,
			// Token: 0x04000B94 RID: 2964
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B94")]
			SE_RED_ATTACK,
			// Token: 0x04000B95 RID: 2965
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B95")]
			SE_TOYS_ATTACK,
			// Token: 0x04000B96 RID: 2966
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B96")]
			SE_BLUE_TOYS_HIT,
			// Token: 0x04000B97 RID: 2967
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B97")]
			SE_RED_HIT,
			// Token: 0x04000B98 RID: 2968
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B98")]
			SE_DROP_COIN,
			// Token: 0x04000B99 RID: 2969
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B99")]
			SE_BOSS_APPEAR,
			// Token: 0x04000B9A RID: 2970
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B9A")]
			SE_GATEKEEPER_APPEAR,
			// Token: 0x04000B9B RID: 2971
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B9B")]
			SE_GATEKEEPER_TAPE,
			// Token: 0x04000B9C RID: 2972
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B9C")]
			SE_GATEKEEPER_CRACK,
			// Token: 0x04000B9D RID: 2973
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B9D")]
			SE_GATEKEEPER_BREAK,
			// Token: 0x04000B9E RID: 2974
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B9E")]
			SE_BOSS_DEFEAT_SHAKE,
			// Token: 0x04000B9F RID: 2975
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B9F")]
			SE_BOSS_DEFEAT_LIGHT,
			// Token: 0x04000BA0 RID: 2976
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA0")]
			SE_BOSS_DEFEAT_TEXT,
			// Token: 0x04000BA1 RID: 2977
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA1")]
			SE_DEFEAT_ENEMY,
			// Token: 0x04000BA2 RID: 2978
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA2")]
			SE_TAP_MENU = 3000,
			// Token: 0x04000BA3 RID: 2979
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA3")]
			SE_GET_ITEM,
			// Token: 0x04000BA4 RID: 2980
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA4")]
			SE_LOGIN_STAMP,
			// Token: 0x04000BA5 RID: 2981
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA5")]
			SE_BUTTON_POSITIVE,
			// Token: 0x04000BA6 RID: 2982
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA6")]
			SE_BUTTON_NEGATIVE,
			// Token: 0x04000BA7 RID: 2983
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA7")]
			SE_PLAYER_LEVELUP = 4000,
			// Token: 0x04000BA8 RID: 2984
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA8")]
			SE_TOYS_LEVELUP,
			// Token: 0x04000BA9 RID: 2985
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BA9")]
			SE_LIMIT_BREAK,
			// Token: 0x04000BAA RID: 2986
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BAA")]
			SE_TOYS_EQUIP,
			// Token: 0x04000BAB RID: 2987
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BAB")]
			SE_TOYS_UNEQUIP,
			// Token: 0x04000BAC RID: 2988
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BAC")]
			SE_REINCARNATION,
			// Token: 0x04000BAD RID: 2989
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BAD")]
			SE_GAME_OVER,
			// Token: 0x04000BAE RID: 2990
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BAE")]
			SE_SKILL_WATERGUN = 5000,
			// Token: 0x04000BAF RID: 2991
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BAF")]
			SE_SKILL_TSUMIKI,
			// Token: 0x04000BB0 RID: 2992
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB0")]
			SE_SKILL_SAND,
			// Token: 0x04000BB1 RID: 2993
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB1")]
			SE_SKILL_HAMMER,
			// Token: 0x04000BB2 RID: 2994
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB2")]
			SE_SKILL_TOYBOX_ATTACK,
			// Token: 0x04000BB3 RID: 2995
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB3")]
			SE_SKILL_TOYBOX_DISAPPEAR,
			// Token: 0x04000BB4 RID: 2996
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB4")]
			SE_SKILL_USE,
			// Token: 0x04000BB5 RID: 2997
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB5")]
			SE_SKILL_COOLTIME,
			// Token: 0x04000BB6 RID: 2998
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB6")]
			SE_WHITE_OUT = 6000,
			// Token: 0x04000BB7 RID: 2999
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB7")]
			SE_CAT_ATTACK,
			// Token: 0x04000BB8 RID: 3000
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BB8")]
			SE_WIND = 7000
		}

		// Token: 0x02000230 RID: 560
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000230")]
		public enum AdState : int
		{
			// Token: 0x04000BBA RID: 3002
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BBA")]
			None,
			// Token: 0x04000BBB RID: 3003
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BBB")]
			Requested,
			// Token: 0x04000BBC RID: 3004
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BBC")]
			Loaded,
			// Token: 0x04000BBD RID: 3005
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BBD")]
			Showing,
			// Token: 0x04000BBE RID: 3006
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BBE")]
			FailedToLoad
		}

		// Token: 0x0200021E RID: 542
		[Il2CppDummyDll.TokenAttribute(Token = "0x200021E")]
		public enum AttackType : int
		{
			// Token: 0x04000B07 RID: 2823
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B07")]
			Normal,
			// Token: 0x04000B08 RID: 2824
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B08")]
			Critical,
			// Token: 0x04000B09 RID: 2825
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B09")]
			Toys
		}

		/// <summary>
		/// PlayerPrefs keys.
		/// </summary>
		public static class ConstantValue
		{
			public const string DROP_TEKI_SKILL_LEVEL = "DROP_TEKI_SKILL_LEVEL";
		}

		public enum DamageType : int
		{
			NORMAL,
			KILL
		}

		public enum FloatType : int
		{
			strongSoldierSpawnRate,
			treasureBoxRewardCoin,
			treasureBoxRewardCandy
		}

		// Token: 0x0200021D RID: 541
		[Il2CppDummyDll.TokenAttribute(Token = "0x200021D")]
		public enum GameItemType : int
		{
			// Token: 0x04000B01 RID: 2817
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B01")]
			None,
			// Token: 0x04000B02 RID: 2818
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B02")]
			Coin,
			// Token: 0x04000B03 RID: 2819
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B03")]
			Ticket,
			// Token: 0x04000B04 RID: 2820
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B04")]
			Candy,
			// Token: 0x04000B05 RID: 2821
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B05")]
			Ribbon,
			MemoryPoint,
			FuryCoin
		}

		// Token: 0x0200021A RID: 538
		[Il2CppDummyDll.TokenAttribute(Token = "0x200021A")]
		public enum GameState : int
		{
			// Token: 0x04000AEF RID: 2799
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AEF")]
			Init,
			// Token: 0x04000AF0 RID: 2800
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF0")]
			Play,
			// Token: 0x04000AF1 RID: 2801
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF1")]
			Pause,
			// Token: 0x04000AF2 RID: 2802
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF2")]
			GameOver
		}

		// Token: 0x0200021C RID: 540
		[Il2CppDummyDll.TokenAttribute(Token = "0x200021C")]
		public enum HeroAnimationType : int
		{
			// Token: 0x04000AFD RID: 2813
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AFD")]
			None,
			// Token: 0x04000AFE RID: 2814
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AFE")]
			Happy,
			// Token: 0x04000AFF RID: 2815
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AFF")]
			Crying
		}

		// Token: 0x0200022D RID: 557
		[Il2CppDummyDll.TokenAttribute(Token = "0x200022D")]
		public enum Language : int
		{
			// Token: 0x04000B83 RID: 2947
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B83")]
			English,
			// Token: 0x04000B84 RID: 2948
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B84")]
			Japanese,
			// Token: 0x04000B85 RID: 2949
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B85")]
			Korean
		}

		// Token: 0x0200022E RID: 558
		[Il2CppDummyDll.TokenAttribute(Token = "0x200022E")]
		public enum LoginBonusType : int
		{
			// Token: 0x04000B87 RID: 2951
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B87")]
			Candy,
			// Token: 0x04000B88 RID: 2952
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B88")]
			Ribbon,
			// Token: 0x04000B89 RID: 2953
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B89")]
			Ticket
		}

		// Token: 0x02000233 RID: 563
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000233")]
		public enum MemoryType : int
		{
			// Token: 0x04000BC9 RID: 3017
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC9")]
			None,
			// Token: 0x04000BCA RID: 3018
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BCA")]
			Exchange,
			// Token: 0x04000BCB RID: 3019
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BCB")]
			Upgrade
		}

		// Token: 0x0200022C RID: 556
		[Il2CppDummyDll.TokenAttribute(Token = "0x200022C")]
		public enum MenuButtonBadgeIndex : int
		{
			// Token: 0x04000B7D RID: 2941
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B7D")]
			Player,
			// Token: 0x04000B7E RID: 2942
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B7E")]
			Toys,
			// Token: 0x04000B7F RID: 2943
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B7F")]
			Memory,
			// Token: 0x04000B80 RID: 2944
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B80")]
			Mission,
			// Token: 0x04000B81 RID: 2945
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B81")]
			Shop
		}

		// Token: 0x0200022B RID: 555
		[Il2CppDummyDll.TokenAttribute(Token = "0x200022B")]
		public enum MenuButtonIndex : int
		{
			// Token: 0x04000B76 RID: 2934
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B76")]
			Player,
			// Token: 0x04000B77 RID: 2935
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B77")]
			Toys,
			// Token: 0x04000B78 RID: 2936
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B78")]
			Memory,
			// Token: 0x04000B79 RID: 2937
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B79")]
			Mission,
			// Token: 0x04000B7A RID: 2938
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B7A")]
			Shop,
			// Token: 0x04000B7B RID: 2939
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B7B")]
			Option
		}

		public enum MenuCommand : int
		{
			OPEN_MENU
		}

		// Token: 0x02000224 RID: 548
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000224")]
		public enum MenuPopupType : int
		{
			// Token: 0x04000B3C RID: 2876
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B3C")]
			None,
			// Token: 0x04000B3D RID: 2877
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B3D")]
			Player,
			// Token: 0x04000B3E RID: 2878
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B3E")]
			Toys,
			// Token: 0x04000B3F RID: 2879
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B3F")]
			Memory,
			// Token: 0x04000B40 RID: 2880
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B40")]
			Mission,
			// Token: 0x04000B41 RID: 2881
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B41")]
			Gacha,
			// Token: 0x04000B42 RID: 2882
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B42")]
			Shop,
			// Token: 0x04000B43 RID: 2883
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B43")]
			Option,
			// Token: 0x04000B44 RID: 2884
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B44")]
			SkillChange
		}

		// Token: 0x02000222 RID: 546
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000222")]
		public enum MissionConditionType : int
		{
			// Token: 0x04000B2A RID: 2858
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B2A")]
			None,
			// Token: 0x04000B2B RID: 2859
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B2B")]
			NormalAttack,
			// Token: 0x04000B2C RID: 2860
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B2C")]
			CriticalAttack,
			// Token: 0x04000B2D RID: 2861
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B2D")]
			UseSkill,
			// Token: 0x04000B2E RID: 2862
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B2E")]
			GainMemory,
			// Token: 0x04000B2F RID: 2863
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B2F")]
			Reincarnation,
			// Token: 0x04000B30 RID: 2864
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B30")]
			BeatEnemy,
			// Token: 0x04000B31 RID: 2865
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B31")]
			StageNumber,
			// Token: 0x04000B32 RID: 2866
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B32")]
			ToysLevel,
			// Token: 0x04000B33 RID: 2867
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B33")]
			MemoryLevel,
			// Token: 0x04000B34 RID: 2868
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B34")]
			DamageValue,
			// Token: 0x04000B35 RID: 2869
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B35")]
			BeginnerMissionComplete,
			// Token: 0x04000B36 RID: 2870
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B36")]
			WatchAd
		}

		// Token: 0x02000223 RID: 547
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000223")]
		public enum MissionReward : int
		{
			// Token: 0x04000B38 RID: 2872
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B38")]
			None,
			// Token: 0x04000B39 RID: 2873
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B39")]
			Candy,
			// Token: 0x04000B3A RID: 2874
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B3A")]
			Toys
		}

		// Token: 0x02000221 RID: 545
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000221")]
		public enum MissionType : int
		{
			// Token: 0x04000B25 RID: 2853
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B25")]
			None,
			// Token: 0x04000B26 RID: 2854
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B26")]
			Daily,
			// Token: 0x04000B27 RID: 2855
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B27")]
			Beginner,
			// Token: 0x04000B28 RID: 2856
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B28")]
			Total
		}

		// Token: 0x0200021B RID: 539
		[Il2CppDummyDll.TokenAttribute(Token = "0x200021B")]
		public enum PlayFlow : int
		{
			// Token: 0x04000AF4 RID: 2804
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF4")]
			Init,
			// Token: 0x04000AF5 RID: 2805
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF5")]
			Call,
			// Token: 0x04000AF6 RID: 2806
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF6")]
			Alert,
			// Token: 0x04000AF7 RID: 2807
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF7")]
			PlayTeki,
			// Token: 0x04000AF8 RID: 2808
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF8")]
			PlayBoss,
			// Token: 0x04000AF9 RID: 2809
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AF9")]
			PlayGateKeeper,
			// Token: 0x04000AFA RID: 2810
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AFA")]
			Kill,
			// Token: 0x04000AFB RID: 2811
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AFB")]
			Revenge
		}

		public enum PopupType : int
		{
			MENU,
			LOGIN_ITEM
		}

		// Token: 0x02000225 RID: 549
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000225")]
		public enum PlayerMenuButtonType : int
		{
			// Token: 0x04000B46 RID: 2886
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B46")]
			None,
			// Token: 0x04000B47 RID: 2887
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B47")]
			PlayerLevelUp,
			// Token: 0x04000B48 RID: 2888
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B48")]
			SkillLevelUp,
			// Token: 0x04000B49 RID: 2889
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B49")]
			Reincarnaion
		}

		// Token: 0x02000228 RID: 552
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000228")]
		public enum ResultEvaluationType : int
		{
			// Token: 0x04000B63 RID: 2915
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B63")]
			None,
			// Token: 0x04000B64 RID: 2916
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B64")]
			Instant,
			// Token: 0x04000B65 RID: 2917
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B65")]
			Easy,
			Platinum,
			Gold,
			Silver,
			Bronze
		}

		// Token: 0x02000234 RID: 564
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000234")]
		public enum ScenarioActionType : int
		{
			// Token: 0x04000BCD RID: 3021
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BCD")]
			None = -1,
			// Token: 0x04000BCE RID: 3022
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BCE")]
			Normal,
			// Token: 0x04000BCF RID: 3023
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BCF")]
			Happy,
			// Token: 0x04000BD0 RID: 3024
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD0")]
			Angry,
			// Token: 0x04000BD1 RID: 3025
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD1")]
			Cry,
			// Token: 0x04000BD2 RID: 3026
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD2")]
			Think,
			// Token: 0x04000BD3 RID: 3027
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD3")]
			Surprised,
			// Token: 0x04000BD4 RID: 3028
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD4")]
			Scared,
			// Token: 0x04000BD5 RID: 3029
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD5")]
			SuperSurprised,
			// Token: 0x04000BD6 RID: 3030
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD6")]
			Smile,
			// Token: 0x04000BD7 RID: 3031
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD7")]
			DrySmile,
			// Token: 0x04000BD8 RID: 3032
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD8")]
			Shout,
			// Token: 0x04000BD9 RID: 3033
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BD9")]
			Down
		}

		// Token: 0x02000236 RID: 566
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000236")]
		public enum ScenarioBonusTyp : int
		{
			// Token: 0x04000BE9 RID: 3049
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE9")]
			None,
			// Token: 0x04000BEA RID: 3050
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BEA")]
			Toys,
			// Token: 0x04000BEB RID: 3051
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BEB")]
			Ticket,
			// Token: 0x04000BEC RID: 3052
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BEC")]
			Ribbon
		}

		// Token: 0x02000235 RID: 565
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000235")]
		public enum ScenarioImageType : int
		{
			// Token: 0x04000BDB RID: 3035
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BDB")]
			None,
			// Token: 0x04000BDC RID: 3036
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BDC")]
			Enemy,
			// Token: 0x04000BDD RID: 3037
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BDD")]
			Soldier,
			// Token: 0x04000BDE RID: 3038
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BDE")]
			School,
			// Token: 0x04000BDF RID: 3039
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BDF")]
			Sister,
			// Token: 0x04000BE0 RID: 3040
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE0")]
			Door,
			// Token: 0x04000BE1 RID: 3041
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE1")]
			Coin,
			// Token: 0x04000BE2 RID: 3042
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE2")]
			Candy,
			// Token: 0x04000BE3 RID: 3043
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE3")]
			Toys,
			// Token: 0x04000BE4 RID: 3044
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE4")]
			RibbonAndTicket,
			// Token: 0x04000BE5 RID: 3045
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE5")]
			Car,
			// Token: 0x04000BE6 RID: 3046
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE6")]
			CarAndSister,
			// Token: 0x04000BE7 RID: 3047
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BE7")]
			Cat
		}

		// Token: 0x02000237 RID: 567
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000237")]
		public enum ScenarioTutorialType : int
		{
			// Token: 0x04000BEE RID: 3054
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BEE")]
			None,
			// Token: 0x04000BEF RID: 3055
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BEF")]
			HowToPlay,
			// Token: 0x04000BF0 RID: 3056
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF0")]
			PlayerUpgrade,
			// Token: 0x04000BF1 RID: 3057
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF1")]
			ToysChallengeShop,
			// Token: 0x04000BF2 RID: 3058
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF2")]
			Skill,
			// Token: 0x04000BF3 RID: 3059
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF3")]
			ReincarnationMemory
		}

		// Token: 0x02000219 RID: 537
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000219")]
		public enum SceneName : int
		{
			// Token: 0x04000AEB RID: 2795
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AEB")]
			Title,
			// Token: 0x04000AEC RID: 2796
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AEC")]
			Play,
			// Token: 0x04000AED RID: 2797
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000AED")]
			Story
		}

		// Token: 0x02000229 RID: 553
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000229")]
		public enum SelectionType : int
		{
			// Token: 0x04000B67 RID: 2919
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B67")]
			None,
			// Token: 0x04000B68 RID: 2920
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B68")]
			DeleteAllData
		}

		// Token: 0x02000232 RID: 562
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000232")]
		public enum ShopType : int
		{
			// Token: 0x04000BC5 RID: 3013
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC5")]
			None,
			// Token: 0x04000BC6 RID: 3014
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC6")]
			Purchase,
			// Token: 0x04000BC7 RID: 3015
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC7")]
			Exchange
		}

		// Token: 0x0200021F RID: 543
		[Il2CppDummyDll.TokenAttribute(Token = "0x200021F")]
		public enum SkillType : int
		{
			// Token: 0x04000B0B RID: 2827
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B0B")]
			None,
			// Token: 0x04000B0C RID: 2828
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B0C")]
			NormalAttackPlus,
			// Token: 0x04000B0D RID: 2829
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B0D")]
			CriticalAttackPlus,
			// Token: 0x04000B0E RID: 2830
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B0E")]
			ToysAttackUp,
			// Token: 0x04000B0F RID: 2831
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B0F")]
			ToysAttackSpeedUp,
			// Token: 0x04000B10 RID: 2832
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B10")]
			NormalSoldierSpawnSpeedUp,
			// Token: 0x04000B11 RID: 2833
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B11")]
			CriticalSoldierSpawnRataUp,
			// Token: 0x04000B12 RID: 2834
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B12")]
			ContinuousNormalAttack,
			// Token: 0x04000B13 RID: 2835
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B13")]
			ChangeNormalToCritical,
			// Token: 0x04000B14 RID: 2836
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B14")]
			CoinDropUp,
			// Token: 0x04000B15 RID: 2837
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B15")]
			NormalAttackUp,
			// Token: 0x04000B16 RID: 2838
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B16")]
			TimeStop,
			ContinuousCriticalAttack,
			tSK_ALIVE,
			tSK_DEFENSE,
			tSK_BERSERKER,
			tSK_POWER_ATTACTK,
			tSK_ADB_BLADE,
			tSK_DIVINE_HAND,
			tSK_RESPECT,
			tSK_GOD_OF_CHANCE,
			tSK_BLESS,
			tSK_FIRE_WALL,
			tSK_LIGHTNING_STORM,
			tSK_DARK_MATTER,
			tSK_METEO,
			tSK_ENDURE,
			tSK_RADIATION_RESIST,
			tSK_CHARGER,
			tSK_HOLYSHIELD,
			tSK_FORCEOFDEFENSE
		}

		public enum StageType : int
		{
			Normal,
			Elite,
			Boss
		}

		// Token: 0x02000220 RID: 544
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000220")]
		public enum StatusBuffType : int
		{
			// Token: 0x04000B18 RID: 2840
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B18")]
			None,
			// Token: 0x04000B19 RID: 2841
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B19")]
			NormalAttack,
			// Token: 0x04000B1A RID: 2842
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B1A")]
			CriticalAttack,
			// Token: 0x04000B1B RID: 2843
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B1B")]
			NormalSpawn,
			// Token: 0x04000B1C RID: 2844
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B1C")]
			CriticalSpawn,
			// Token: 0x04000B1D RID: 2845
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B1D")]
			ToysDPS,
			// Token: 0x04000B1E RID: 2846
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B1E")]
			ToysAttack_Princess,
			// Token: 0x04000B1F RID: 2847
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B1F")]
			ToysAttack_Instrument,
			// Token: 0x04000B20 RID: 2848
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B20")]
			ToysAttack_Vehicle,
			// Token: 0x04000B21 RID: 2849
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B21")]
			ToysAttack_Military,
			// Token: 0x04000B22 RID: 2850
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B22")]
			ToysAttack_KillingTime,
			// Token: 0x04000B23 RID: 2851
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B23")]
			CoinDrop
		}

		public enum SupportType : int
		{
			ATTACK,
			COIN,
			SKILL_DROP
		}

		// Token: 0x0200022A RID: 554
		[Il2CppDummyDll.TokenAttribute(Token = "0x200022A")]
		public enum SystemMessageType : int
		{
			// Token: 0x04000B6A RID: 2922
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B6A")]
			None,
			// Token: 0x04000B6B RID: 2923
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B6B")]
			LackOfMoney,
			// Token: 0x04000B6C RID: 2924
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B6C")]
			LackOfCandy,
			// Token: 0x04000B6D RID: 2925
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B6D")]
			LackOfRibbon,
			// Token: 0x04000B6E RID: 2926
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B6E")]
			LackOfTicket,
			// Token: 0x04000B6F RID: 2927
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B6F")]
			LackOfMemoryPoint,
			// Token: 0x04000B70 RID: 2928
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B70")]
			FailedToLoadAd,
			// Token: 0x04000B71 RID: 2929
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B71")]
			FailedToPurchase,
			// Token: 0x04000B72 RID: 2930
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B72")]
			RestorePurchaseSuccess,
			// Token: 0x04000B73 RID: 2931
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B73")]
			RestorePurchaseError,
			// Token: 0x04000B74 RID: 2932
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B74")]
			MemoryUpgrade
		}

		// Token: 0x02000227 RID: 551
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000227")]
		public enum ToysAttributeType : int
		{
			// Token: 0x04000B5C RID: 2908
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B5C")]
			None,
			// Token: 0x04000B5D RID: 2909
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B5D")]
			Princess,
			// Token: 0x04000B5E RID: 2910
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B5E")]
			Instrument,
			// Token: 0x04000B5F RID: 2911
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B5F")]
			Vehicle,
			// Token: 0x04000B60 RID: 2912
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B60")]
			Military,
			// Token: 0x04000B61 RID: 2913
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B61")]
			KillingTime
		}

		// Token: 0x02000231 RID: 561
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000231")]
		public enum TreasureRewardType : int
		{
			// Token: 0x04000BC0 RID: 3008
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC0")]
			None,
			// Token: 0x04000BC1 RID: 3009
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC1")]
			Coin,
			// Token: 0x04000BC2 RID: 3010
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC2")]
			Candy,
			// Token: 0x04000BC3 RID: 3011
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BC3")]
			Ribbon
		}

		// Token: 0x02000239 RID: 569
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000239")]
		public enum TutorialFunnelType : int
		{
			// Token: 0x04000BFF RID: 3071
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BFF")]
			None,
			// Token: 0x04000C00 RID: 3072
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C00")]
			ShowTitle,
			// Token: 0x04000C01 RID: 3073
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C01")]
			TapStart,
			// Token: 0x04000C02 RID: 3074
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C02")]
			ShowSaveDataCaution,
			// Token: 0x04000C03 RID: 3075
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C03")]
			TapCautionOK,
			// Token: 0x04000C04 RID: 3076
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C04")]
			StartOpeningStory,
			// Token: 0x04000C05 RID: 3077
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C05")]
			EndOpeningStory,
			// Token: 0x04000C06 RID: 3078
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C06")]
			StartHowToPlayTutorial,
			// Token: 0x04000C07 RID: 3079
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C07")]
			EndHowToPlayTutorial,
			// Token: 0x04000C08 RID: 3080
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C08")]
			StartUpgradeStory,
			// Token: 0x04000C09 RID: 3081
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C09")]
			EndUpgradeStory,
			// Token: 0x04000C0A RID: 3082
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C0A")]
			StartToysStory,
			// Token: 0x04000C0B RID: 3083
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C0B")]
			EndToysStory,
			// Token: 0x04000C0C RID: 3084
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C0C")]
			StartSkillStory,
			// Token: 0x04000C0D RID: 3085
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C0D")]
			EndSkillStory,
			// Token: 0x04000C0E RID: 3086
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C0E")]
			StartSkillTutorial,
			// Token: 0x04000C0F RID: 3087
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C0F")]
			EndSkillTutorial,
			// Token: 0x04000C10 RID: 3088
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C10")]
			StartReincarnationStory,
			// Token: 0x04000C11 RID: 3089
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C11")]
			EndReincarnationStory,
			// Token: 0x04000C12 RID: 3090
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C12")]
			StartReincarnationTutorial,
			// Token: 0x04000C13 RID: 3091
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000C13")]
			EndReincarnationTutorial
		}

		// Token: 0x02000238 RID: 568
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000238")]
		public enum TutorialType : int
		{
			// Token: 0x04000BF5 RID: 3061
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF5")]
			None,
			// Token: 0x04000BF6 RID: 3062
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF6")]
			HowToPlay,
			// Token: 0x04000BF7 RID: 3063
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF7")]
			PlayerUpgrade,
			// Token: 0x04000BF8 RID: 3064
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF8")]
			Toys,
			// Token: 0x04000BF9 RID: 3065
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BF9")]
			Challenge,
			// Token: 0x04000BFA RID: 3066
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BFA")]
			Shop,
			// Token: 0x04000BFB RID: 3067
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BFB")]
			Reincarnation,
			// Token: 0x04000BFC RID: 3068
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BFC")]
			Memory,
			// Token: 0x04000BFD RID: 3069
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000BFD")]
			Skill
		}

		// Token: 0x02000226 RID: 550
		[Il2CppDummyDll.TokenAttribute(Token = "0x2000226")]
		public enum UserRecordType : int
		{
			// Token: 0x04000B4B RID: 2891
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B4B")]
			None,
			// Token: 0x04000B4C RID: 2892
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B4C")]
			LoginBonusCount,
			// Token: 0x04000B4D RID: 2893
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B4D")]
			MaxEnemyReach,
			// Token: 0x04000B4E RID: 2894
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B4E")]
			ReincarnationCount,
			// Token: 0x04000B4F RID: 2895
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B4F")]
			DefeatEnemyCount,
			// Token: 0x04000B50 RID: 2896
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B50")]
			DefeatBossCount,
			// Token: 0x04000B51 RID: 2897
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B51")]
			DefeatGatekeeperCount,
			// Token: 0x04000B52 RID: 2898
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B52")]
			InstantKillCount,
			// Token: 0x04000B53 RID: 2899
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B53")]
			EasyKillCount,
			// Token: 0x04000B54 RID: 2900
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B54")]
			UseSkillCount,
			// Token: 0x04000B55 RID: 2901
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B55")]
			TapNormalSoldierCount,
			// Token: 0x04000B56 RID: 2902
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B56")]
			TapCriticalSoldierCount,
			// Token: 0x04000B57 RID: 2903
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B57")]
			MaxNormalDamage,
			// Token: 0x04000B58 RID: 2904
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B58")]
			MaxCriticalDamage,
			// Token: 0x04000B59 RID: 2905
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B59")]
			TotalCoinCount,
			// Token: 0x04000B5A RID: 2906
			[Il2CppDummyDll.TokenAttribute(Token = "0x4000B5A")]
			WatchAdCount
		}

		public enum AchieveBuffType : int
		{
			GET_ANIMAL
		}

		public enum ToysStatusType : int
		{
			Attack,
			Equipment,
			Trap,
			Building,
			Ribbon,
			Object,
			ObjectUpgrade
		}

		public enum GameResultToyNum : int
		{
			Satellite
		}

		public enum ItemType : int
		{
			토이,
			선물,
			코인,
			엑셀
		}
	}
}
