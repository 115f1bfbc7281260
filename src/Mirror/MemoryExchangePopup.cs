/*
 * Shows one memory in one of two modes in the same popup: an exchange, bought with memory points,
 * or an upgrade, raised one level per payment. The mode is picked by toggling exchangeObject and
 * upgradeObject. Both Show methods fill the shared header through SetCommonInfo and keep the
 * memory in a field that OnExchange or OnUpgrade later acts on. SetUpgradeInfo stores the next
 * level's cost in upgradeCost, which OnUpgrade spends. After a paid level-up both panels are
 * refreshed and a pooled particle effect plays until the popup closes.
 */
using Il2CppDummyDll;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mirror
{
	public class MemoryExchangePopup : BasePopup
	{
		/// <summary>
		/// The memory to exchange, with the memory points it needs and those the player holds.
		/// </summary>
		public void ShowMemoryExchange(PopupController popupController, MemoryMenuPopup menu, MemoryData memoryData, Action closeCallback)
		{
			memoryMenu = menu;
			memoryToExchange = memoryData;
			exchangeObject.SetActive(true);
			upgradeObject.SetActive(false);
			// The exchange view passes a fixed level of 1 instead of reading a stored level.
			SetCommonInfo(memoryData, 1, closeCallback);
			confirmText.text = Utils.GetMemoryNameString(memoryData.id);
			neededTitleText.text = TextManager.Instance.GetText("ITEM_NEEDED");
			neededAmountText.text = memoryData.amountToExchange.ToString();
			possessionTitleText.text = TextManager.Instance.GetText("ITEM_OWNED");
			// The balance is written once, when the popup opens, and is not refreshed while the
			// exchange view stays open.
			possessionAmountText.text = User.MemoryPoint.ToString();
			exchangeButtonText.text = TextManager.Instance.GetText("popup_shopAmount_text_refund");
			cancelButtonText.text = TextManager.Instance.GetText("Cancel");
		}

		public void ShowMemoryUpgrade(PopupController popupController, MemoryData memoryData, Action closeCallback)
		{
			memoryToUpgrae = memoryData;
			exchangeObject.SetActive(false);
			upgradeObject.SetActive(true);
			// Reads the owned entry's level by id, so the memory must already be in userMemories
			// for Find to return an entry.
			int currentLevel = UserData.Instance.userMemories.userMemories.Find(o => o.id == memoryData.id).level;
			SetCommonInfo(memoryData, currentLevel, closeCallback);
			SetUpgradeInfo(currentLevel);
		}

		private void SetCommonInfo(MemoryData memoryData, int currentLevel, Action closeCallback)
		{
			this.closeCallback = closeCallback;
			icon.sprite = memoryData.sprite;
			// A star shows for each point of rarity. With rarity 3 and five stars, stars 0 to 2
			// show and stars 3 and 4 hide. A rarity above the array length shows them all.
			for (int i = 0; i < stars.Length; i++)
			{
				stars[i].SetActive(i < memoryData.rarity);
			}
			nameTxt.text = Utils.GetMemoryNameString(memoryData.id);
			Utils.SetLevelTextValueAndColorWithSlash(ref levelTxt, currentLevel, Consts.MEMORY_MAX_LEVEL);
			SetBuffText(memoryData, currentLevel);
			explainTxt.text = Utils.GetMemoryDescString(memoryData.id);
		}

		/// <summary>
		/// The buff now and after the next level, and that level's cost in memory points; at
		/// MEMORY_MAX_LEVEL no cost and the button disabled.
		/// </summary>
		private void SetUpgradeInfo(int currentLevel)
		{
			// Using >= means a level above the cap is also treated as max.
			bool maxLevel = currentLevel >= Consts.MEMORY_MAX_LEVEL;
			headerText.text = upgradeButtonText.text = TextManager.Instance.GetText("MEMORY_UPGRADE");
			buffText2.text = Utils.GetBuffTypeString(memoryToUpgrae.buffType);
			buffBeforeText.text = string.Format("+{0}%", TextManager.Instance.GetMemoryBuff(memoryToUpgrae.id, currentLevel));
			buffArrow.SetActive(!maxLevel);
			buffAfterText.gameObject.SetActive(!maxLevel);
			noNeededText.gameObject.SetActive(maxLevel);
			noNeededText.text = TextManager.Instance.GetText("MAX_LEVEL");
			neededArea.SetActive(!maxLevel);
			// Only the sprite marks the button as disabled, so OnUpgrade repeats the max-level and
			// balance checks itself.
			upgradeButtonImage.sprite = maxLevel ? disableSprite : levelUpSprite;
			// At max level the method stops before computing a cost, so upgradeCost keeps its
			// previous value. OnUpgrade returns on max level before it reads that value.
			if (maxLevel)
			{
				return;
			}
			// The cost is requested by id and rarity only, and is kept for OnUpgrade to spend.
			upgradeCost = popupController.upgradeCostCalcController.GetNextMemoryLevelUpCost(memoryToUpgrae.id, memoryToUpgrae.rarity);
			buffAfterText.text = string.Format("+{0}%", TextManager.Instance.GetMemoryBuff(memoryToUpgrae.id, currentLevel + 1));
			neededTitleText2.text = TextManager.Instance.GetText("ITEM_NEEDED");
			neededAmountText2.text = upgradeCost.ToString();
			possessionTitleText2.text = TextManager.Instance.GetText("ITEM_OWNED");
			possessionAmountText2.text = User.MemoryPoint.ToString();
			// With too few points the button looks disabled, but the cost and balance still show.
			if (User.MemoryPoint < upgradeCost)
			{
				upgradeButtonImage.sprite = disableSprite;
			}
		}

		private void SetBuffText(MemoryData memoryData, int currentLevel)
		{
			buffText.text = string.Format("{0} +{1}%", Utils.GetBuffTypeString(memoryData.buffType), TextManager.Instance.GetMemoryBuff(memoryData.id, currentLevel));
		}

		private void PlayUpgradeEffect()
		{
			// Despawning first keeps at most one effect alive when upgrades are pressed in a row.
			DespawnUpgradeEffect();
			upgradeEffect = Utils.CallInPool(Res.FX_MEMORY_UPGRADE, Consts.POOL_PARTICLES, icon.transform, UnityEngine.Vector3.zero);
		}

		private void DespawnUpgradeEffect()
		{
			if (upgradeEffect != null)
			{
				Utils.DespawnInPool(Consts.POOL_PARTICLES, upgradeEffect);
				upgradeEffect = null;
			}
		}

		/// <summary>
		/// Spends the memory points and adds the memory; with too few points nothing changes.
		/// </summary>
		public void OnExchange()
		{
			// UseMemoryPoint returns false when it cannot spend the amount. In that case only the
			// shortage message opens and no memory is added.
			if (!popupController.gameItemController.UseMemoryPoint(memoryToExchange.amountToExchange))
			{
				popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.LackOfMemoryPoint);
				return;
			}
			UserData.Instance.userMemories.Add(memoryToExchange.id);
			SaveController.Instance.SaveGame();
			// Closing first runs closeCallback before the item-get popup opens.
			OnClose();
			popupController.OpenItemGetPopupForMemory(memoryToExchange, null);
		}

		/// <summary>
		/// Spends the next level's cost and raises the memory one level, up to MEMORY_MAX_LEVEL;
		/// with too few points nothing changes.
		/// </summary>
		public void OnUpgrade()
		{
			UserMemory userMemory = UserData.Instance.userMemories.userMemories.Find(o => o.id == memoryToUpgrae.id);
			// This guard stops payment at the cap, since the button is never made non-interactive
			// at max level.
			if (userMemory.level >= Consts.MEMORY_MAX_LEVEL)
			{
				return;
			}
			if (!popupController.gameItemController.UseMemoryPoint(upgradeCost))
			{
				popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.LackOfMemoryPoint);
				return;
			}
			UserData.Instance.userMemories.LevelUp(memoryToUpgrae.id);
			SaveController.Instance.SaveGame();
			// Refreshes both panels with the level read from the entry after LevelUp, so level 2
			// becomes 3 and the next cost is fetched again. At the cap, SetUpgradeInfo switches to
			// the MAX_LEVEL view.
			SetCommonInfo(memoryToUpgrae, userMemory.level, closeCallback);
			SetUpgradeInfo(userMemory.level);
			PlayUpgradeEffect();
		}

		public void OnClose()
		{
			// The effect goes back to the pool before closing, so it does not stay parented under
			// the icon.
			DespawnUpgradeEffect();
			Close();
			closeCallback?.Invoke();
		}

		public Image icon;

		public GameObject[] stars;

		public Text nameTxt;

		public TextMeshProUGUI levelTxt;

		public Text buffText;

		public Text explainTxt;

		public GameObject exchangeObject;

		public Text confirmText;

		public Text neededTitleText;

		public Text neededAmountText;

		public Text possessionTitleText;

		public Text possessionAmountText;

		public Text exchangeButtonText;

		public Text cancelButtonText;

		public GameObject upgradeObject;

		public Text headerText;

		public Text buffText2;

		public Text buffBeforeText;

		public GameObject buffArrow;

		public Text buffAfterText;

		public Text noNeededText;

		public GameObject neededArea;

		public Text neededTitleText2;

		public Text neededAmountText2;

		public Text possessionTitleText2;

		public Text possessionAmountText2;

		public Text upgradeButtonText;

		public Image upgradeButtonImage;

		public Sprite levelUpSprite;

		public Sprite disableSprite;

		public GameObject closeButton;

		private MemoryMenuPopup memoryMenu;

		private MemoryData memoryToExchange;

		/// <summary>
		/// Set by SetUpgradeInfo only below the cap, and spent by OnUpgrade.
		/// </summary>
		private int upgradeCost;

		private MemoryData memoryToUpgrae;

		/// <summary>
		/// Holds the spawned effect, or null when none is active.
		/// </summary>
		private Transform upgradeEffect;

		private Action closeCallback;
	}
}
