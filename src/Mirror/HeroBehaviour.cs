/*
 * Holds a hero's animator and per-hero data such as the boss-kill coin and hit timers. PlayAttack
 * fires the Attack trigger.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

namespace Mirror
{
	public class HeroBehaviour : MonoBehaviour
	{
		private void Awake()
		{
			this.animator = base.GetComponent<Animator>();
			this.ResetLookAroundTime();
		}

		private void Update()
		{
		}

		public void PlayAttack()
		{
			this.animator.SetTrigger("Attack");
		}

		public void ReleaseAllToys()
		{
		}

		private void ResetLookAroundTime()
		{
			this.lookAroundTimer = 0f;
			// The int overload of Random.Range excludes its maximum, so the wait is a whole number
			// of seconds from 3 to 14.
			this.lookAroundSec = (float)UnityEngine.Random.Range(3, 15);
		}

		private Animator animator;

		public int StageNumber => (int)CurrentUser.Progress;

		public BigInteger CoinForKillBoss;

		public int CharacterId;

		public float[] nextHitTime;

		public bool isAttack;

		public float attackAmount;

		public Dictionary<int, float> FloatDict = new Dictionary<int, float>();

		private float lookAroundTimer;

		private float lookAroundSec;
	}
}
