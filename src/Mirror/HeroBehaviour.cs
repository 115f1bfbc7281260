using System;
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
			// The trigger name must match the Animator parameter "Attack".
			this.animator.SetTrigger("Attack");
		}

		private void ResetLookAroundTime()
		{
			this.lookAroundTimer = 0f;
			// The int overload of Range excludes the upper bound, so this gives whole seconds from
			// 3 to 14.
			this.lookAroundSec = (float)UnityEngine.Random.Range(3, 15);
		}

		private Animator animator;

		private float lookAroundTimer;

		private float lookAroundSec;
	}
}
