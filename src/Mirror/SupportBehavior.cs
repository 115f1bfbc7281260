/*
 * Runs one equipped support on a timer and carries its on-screen display. Init picks the
 * SupportAttack for a 1-based id, arms the timer and spawns a display copy under
 * SupportObjectContainer. That copy is set up through InitAsDisplay and marked displayMode, so its
 * Update never attacks. Each time the timer expires, Attack acts by SupportType: toy damage on the
 * boss, a coin bag worth a share of the teki's coin, or a 30% chance of a skill drop.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.Rendering;

namespace Mirror
{
	public partial class SupportBehavior : MonoBehaviour
	{
		[HideInInspector]
		public bool AttackEnable
		{
			get
			{
				return this.attackEnable;
			}
			set
			{
				this.attackEnable = value;
			}
		}

		public void Init(GameController gc, int id, int index)
		{
			this._gameController = gc;
			// This data is taken by equip slot index, not by id.
			this.supportData = gc.SupportData[index];
			// id is 1-based into mySupportList, so id 1 is element 0. An id of 0, a negative id, a
			// too-large id, or a support with no AttackEffect leaves the behaviour uninitialised.
			if (id > 0 && id <= gc.mySupportList.Count)
			{
				this.supportAttack = gc.mySupportList[id - 1];
				SupportAttack supportAttack = this.supportAttack;
				if (((supportAttack != null) ? supportAttack.AttackEffect : null) != null)
				{
					this.attackDefaultInterval = this.supportAttack.AttackInterval;
					this.attackIntervalTimer = this.supportAttack.AttackInterval;
					this.equipIndex = index;
					this.init = true;
					GameObject attackEffect = this.supportAttack.AttackEffect;
					SupportAttack supportAttack2 = this.supportAttack;
					ChangeSortingOrder changeSortingOrder = ((supportAttack2 != null) ? supportAttack2.SortingLayerChange : null);
					this.InstantiateAttackAnimation(attackEffect, id);
					if (changeSortingOrder != null)
					{
						this.ChangeSortingLayerAndOrder(changeSortingOrder.sortingLayerName, changeSortingOrder.orderValue);
					}
				}
			}
		}

		public void InitAsDisplay(int id, int index, string sortingLayerName, int sortingOrderValue)
		{
			UserData.Instance.userToys.userToys.FindAll(o => o.equiped);
			if (id > 0 && id <= this._gameController.mySupportList.Count)
			{
				this.supportAttack = this._gameController.mySupportList[id - 1];
				SupportAttack supportAttack = this.supportAttack;
				if (((supportAttack != null) ? supportAttack.DisplayObject : null) != null)
				{
					this.attackDefaultInterval = this.supportAttack.AttackInterval;
					this.attackIntervalTimer = this.supportAttack.AttackInterval;
					this.equipIndex = index;
					GameObject displayObject = this.supportAttack.DisplayObject;
					SupportAttack supportAttack2 = this.supportAttack;
					// A support with its own SortingLayerChange keeps its renderers unchanged
					// here; other supports get the layer and order passed in.
					if (((supportAttack2 != null) ? supportAttack2.SortingLayerChange : null) == null)
					{
						this.ChangeSortingLayerAndOrder(sortingLayerName, sortingOrderValue);
					}
					this.InstantiateAttackAnimation(displayObject, id);
					this.displayMode = true;
					this.init = true;
				}
			}
		}

		private void Update()
		{
			if (!this.displayMode)
			{
				this.ControlAttack();
			}
		}

		/// <summary>
		/// The timer runs only while both init and AttackEnable are set; otherwise it pauses
		/// without resetting. On firing it resets to the full interval, shortened by the toys'
		/// attack speed buff, and any overshoot is dropped.
		/// </summary>
		private void ControlAttack()
		{
			if (this.init && this.AttackEnable)
			{
				this.attackIntervalTimer -= Time.deltaTime;
				if (this.attackIntervalTimer <= 0f && this.supportAttack.AttackEffect != null)
				{
					// With a 2 s interval and a buff of 0.25, the next attack comes 2 / 1.25 = 1.6
					// s later.
					this.attackIntervalTimer = this.attackDefaultInterval / (1f + this._gameController._levelController.GetToysAttackIntervalBuff());
					this.Attack();
				}
			}
		}

		private void Attack()
		{
			if (this.supportAttack.SupportType == EnumDict.SupportType.ATTACK)
			{
				// Damage needs both a target and an appeared boss; the hit is the toys' attack.
				if (this._gameController.targetTeki != null && this._gameController.isBossAppeared)
				{
					this._gameController.SendToysAttack(this.equipIndex, base.transform.position);
				}
			}
			else
			{
				if (this.supportAttack.SupportType == EnumDict.SupportType.COIN)
				{
					// The cast drops the fraction of ApplyPerValue before dividing by 100, so a
					// value of 25 gives a factor of 0.25 of TekiCoin.
					BigInteger coinValue = BigNumberUtil.MultiplyBigNumberByFloat(this._gameController._levelController.TekiCoin, (int)this.supportAttack.ApplyPerValue / 100f);
					// The bag is only placed at supportParent, with its particle container hidden
					// and no callback; this method neither drops nor opens it.
					Instantiate(Resources.Load<GameObject>(Res.COIN_BAG_OBJECT), this._gameController.transform).GetComponent<CoinBagBehavior>().PrepareAnimation(coinValue, null, this._gameController.supportParent, this._gameController.coinParticle);
				}
				else
				{
					if (this.supportAttack.SupportType == EnumDict.SupportType.SKILL_DROP)
					{
						// Random.Range(0, 100) over ints gives 0..99, so 30 of the 100 values
						// spawn a skill object.
						if (UnityEngine.Random.Range(0, 100) < 30)
						{
							this._gameController.MakeSkillObject();
						}
					}
				}
			}
		}

		public void SpawnAttackEffect()
		{
			// This object needs three levels of first children, or GetChild throws. The effect
			// spawns at the deepest one with no rotation and is parented to the game controller.
			Transform transform = base.transform.GetChild(0).GetChild(0).GetChild(0);
			if (this.supportAttack != null)
			{
				if (this.supportAttack.AttackEffect != null)
				{
					Instantiate(this.supportAttack.AttackEffect, transform.position, UnityEngine.Quaternion.identity, this._gameController.transform);
				}
			}
		}

		private void InstantiateAttackAnimation(GameObject attackAnim, int id)
		{
			if (this.supportAttack.AttackEffect != null)
			{
				// Finds the scene object named GameObject and its SupportObjectContainer child by
				// name, so both must exist.
				GameObject gameObject = GameObject.Find("GameObject").transform.Find("SupportObjectContainer").gameObject;
				SupportBehavior component = Instantiate(attackAnim, gameObject.transform).GetComponent<SupportBehavior>();
				component._gameController = this._gameController;
				component.InitAsDisplay(id, this.equipIndex, "Object", 1);
			}
		}

		private void ChangeSortingLayerAndOrder(string sortingLayerName, int sortingOrderValue)
		{
			foreach (SpriteRenderer spriteRenderer in base.GetComponentsInChildren<SpriteRenderer>())
			{
				// A display-mode clone of ToyCapsule asked for order 0 is raised to 99 instead,
				// for this renderer and the rest of the loop.
				if (this.displayMode && sortingOrderValue == 0 && base.name == "ToyCapsule(Clone)")
				{
					sortingOrderValue = 99;
				}
				// This only raises orders. A renderer already at or above the order keeps its
				// layer and order: with order 1, a renderer at 0 moves to 1 and one at 3 is left
				// alone.
				if (spriteRenderer.sortingOrder < sortingOrderValue)
				{
					spriteRenderer.sortingLayerName = sortingLayerName;
					spriteRenderer.sortingOrder = sortingOrderValue;
				}
			}
		}

		public SupportData GetCurrentToyData()
		{
			return MasterDataManager.GetAllSupportData()[this.equipIndex];
		}

		public void DestroyAttackAnimation()
		{
			if (this.supportAttack.AttackEffect != null)
			{
				Destroy(base.transform.GetChild(0).gameObject);
			}
		}

		private GameController _gameController;

		private SupportAttack supportAttack;

		private SupportData supportData;

		private bool init;

		private float attackDefaultInterval;

		private float attackIntervalTimer;

		private int equipIndex;

		private bool displayMode;

		private bool attackEnable;
	}
}
