/*
 * Moves a soldier around a target area and turns its attack type into animator states. Init must
 * follow Awake, because ChangeAttackType and VisibleSoldierByAttackType use the animator that
 * Awake fetched. Each frame, while the soldier is alive and the level controller is in neither
 * stage nor teki mode, a move of the target area picks a new edge point, and MoveToTarget eases
 * the body toward it. A Normal soldier that finds State 3 sends an attack through the game
 * controller.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	public partial class EnemyBehavior : MonoBehaviour
	{
		public enum STATE
		{
			ALIVE,
			DEAD
		}

		private void Awake()
		{
			this._animator = base.GetComponentInChildren<Animator>();
			this._rb = base.GetComponent<Rigidbody2D>();
		}

		public void Init(LevelController lc, float speed = 1f, EnumDict.AttackType attackType = EnumDict.AttackType.Normal)
		{
			// Targeting the current position keeps the soldier still until SelectNewTarget picks a
			// point.
			this.target = base.transform.position;
			this._levelController = lc;
			this._speed = speed;
			this.ChangeAttackType(attackType);
			this.isAlive = true;
			this.VisibleSoldierByAttackType();
		}

		private void VisibleSoldierByAttackType()
		{
			bool isCritical = this._attackType == EnumDict.AttackType.Critical;
			if (isCritical)
			{
				this._animator.runtimeAnimatorController = this.criticalSoldierAnim;
			}
			else
			{
				this._animator.runtimeAnimatorController = this.normalSoldierAnim;
			}
			this._animator.transform.localScale = Vector2.one * 1.2f;
			this._animator.transform.localPosition = new Vector3(0f, 4.5f, 0f);
		}

		private void Update()
		{
			if (this.isAlive)
			{
				if (!this._levelController.isStage && !this._levelController.isTeki)
				{
					// The positions are compared as Vector2, so z is ignored. The stored value
					// starts at (0, 0), so a target area away from the origin triggers a pick on
					// the first frame.
					if (this.oldTargetAreaPos != (Vector2)this._levelController.targetArea.position)
					{
						this.oldTargetAreaPos = this._levelController.targetArea.position;
						this.SelectNewTarget();
					}
				}
				this.MoveToTarget();
			}
		}

		/// <summary>
		/// The margin shrinks as the level rises: 4.5 below 50, 3.5 below 100, otherwise 2.5. With
		/// bounds x 0..10 at level 30, x ranges over -4.5..14.5.
		/// </summary>
		private void SelectNewTarget()
		{
			Bounds bounds = this._levelController.targetArea.GetComponent<Renderer>().bounds;
			float margin;
			if (CurrentUser.Level < 50)
			{
				margin = 4.5f;
			}
			else
			{
				if (CurrentUser.Level < 100)
				{
					margin = 3.5f;
				}
				else
				{
					margin = 2.5f;
				}
			}
			float minX = bounds.min.x - margin;
			float maxX = bounds.max.x + margin;
			float minY = bounds.min.y - margin;
			float maxY = bounds.max.y + margin;
			this.target = new Vector2(UnityEngine.Random.Range(minX, maxX), UnityEngine.Random.Range(minY, maxY));
			// The point from the line above is always replaced. With even odds the soldier heads
			// for the left or right edge of the widened box, otherwise for the top or bottom edge,
			// so each edge comes up 25% of the time. With bounds y 0..10 and margin 4.5, a
			// left-edge pick has x = bounds.min.x - 4.5 and y in -4.5..14.5.
			if (UnityEngine.Random.value * 10f > 5f)
			{
				if (UnityEngine.Random.value * 10f > 5f)
				{
					this.target = new Vector2(bounds.min.x - margin, UnityEngine.Random.Range(minY, maxY));
				}
				else
				{
					this.target = new Vector2(bounds.max.x + margin, UnityEngine.Random.Range(minY, maxY));
				}
			}
			else
			{
				if (UnityEngine.Random.value * 10f > 5f)
				{
					this.target = new Vector2(UnityEngine.Random.Range(minX, maxX), bounds.max.y + margin);
				}
				else
				{
					this.target = new Vector2(UnityEngine.Random.Range(minX, maxX), bounds.min.y - margin);
				}
			}
		}

		private void MoveToTarget()
		{
			if (!(this._levelController.isStage || this._levelController.isTeki))
			{
				// Turns the local +x axis toward the target.
				base.transform.rotation = Quaternion.FromToRotation(Vector3.right, this.target - (Vector2)base.transform.position);
				// Attack types other than Normal and Critical neither animate nor move here.
				if (this._attackType != EnumDict.AttackType.Normal)
				{
					if (this._attackType == EnumDict.AttackType.Critical)
					{
						this._animator.SetInteger("State", 3);
						// Each frame Lerp covers a share of the remaining distance of
						// Time.deltaTime × speed, for example 0.016 at deltaTime 0.016 and speed
						// 1, so the soldier slows as it nears the target.
						this._rb.MovePosition(Vector2.Lerp(base.transform.position, this.target, Time.deltaTime * this._speed));
					}
				}
				else
				{
					// Because State is set back to 1 at the end, the attack for State 3, or the
					// AttackDone trigger for State 4, happens once per change of State.
					if (this._animator.GetInteger("State") != 1)
					{
						int state = this._animator.GetInteger("State");
						if (state != 3)
						{
							if (state == 4)
							{
								this._animator.SetTrigger("AttackDone");
							}
						}
						else
						{
							this.Swishh();
						}
						this._animator.SetInteger("State", 1);
					}
					// The share is random each frame, from 0 to 14 × speed × deltaTime, and
					// Vector2.Lerp clamps it to 1. At deltaTime 0.016, speed 1 and Random.value
					// 0.5 it is 0.112.
					this._rb.MovePosition(Vector2.Lerp(base.transform.position, this.target, Time.deltaTime * 1.4f * this._speed * UnityEngine.Random.value * 10f));
				}
			}
		}

		public void ChangeAttackType(EnumDict.AttackType attackType)
		{
			this._attackType = attackType;
			if (_attackType == EnumDict.AttackType.Critical)
			{
				this._animator.SetInteger("State", 2);
			}
			else
			{
				this._animator.SetInteger("State", 1);
			}
		}

		/// <summary>
		/// The soldier's swing lands on the teki.
		/// </summary>
		private void Swishh()
		{
			this._levelController._gameController.SendAttack(base.gameObject, this._attackType);
		}

		/// <summary>
		/// Stops the soldier at once.
		/// </summary>
		public void ForceDie(bool playEffect)
		{
			this.isAlive = false;
		}

		public void ReleaseSelfToPool()
		{
			Utils.DespawnInPool(Consts.POOL_PLAY, base.transform);
		}

		public RuntimeAnimatorController normalSoldierAnim;

		public RuntimeAnimatorController criticalSoldierAnim;

		private Animator _animator;

		private Rigidbody2D _rb;

		private float _speed;

		private EnumDict.AttackType _attackType;

		private Vector2 target;

		private Vector2 oldTargetAreaPos;

		private LevelController _levelController;

		private bool isAlive;

		/// <summary>
		/// Reads DEAD only after ForceDie, until the next Init.
		/// </summary>
		public EnemyBehavior.STATE currentState => this.isAlive ? EnemyBehavior.STATE.ALIVE : EnemyBehavior.STATE.DEAD;

		public int index;
	}
}
