/*
 * Drives one enemy that chases, attacks and dies. Each frame, Update first plays a queued hit
 * reaction. It then steers the NavMeshAgent toward the object tagged Player by squared distance,
 * and once Health reaches zero it runs a one-time death sequence. Other scripts lower Health and
 * call gotHit or PlayerRopeHealth. Both death paths decrement the GamePlay enemy count and,
 * guarded by ScoreAd, add 30 to the score.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class EnemyAI : MonoBehaviour {
	public Transform Player;
	public Animator EnemyAnimator;
	public NavMeshAgent agent;
	public Rigidbody EnemyRigdbody;
	public bool once;
	public bool Death;
	public bool follow;
	public bool IsHit;
	public bool ScoreAd;
	public int Health;
	public AudioClip HitSound;
	public AudioClip DeathSound;
	public AudioClip DeathSoundF;
	public AudioClip HitSoundF;
	public AudioSource HitAudioSource;
	public bool audiocheck;
	public GameObject Money;
	[NonSerialized]
	private GamePlay GameplayScript;
	public bool Male;
	public bool Female;
	public EnemyRagdoll EnemyRagdollScript;
	[NonSerialized]
	private Rope RopeScript;
	[NonSerialized]
	private float SqrMag;
	public GameObject[] AttackCollider;
	private void Start() {
		this.RopeScript = UnityEngine.Object.FindObjectOfType<Rope>();
		this.GameplayScript = UnityEngine.Object.FindObjectOfType<GamePlay>();
		// Throws at start if no object is tagged Player.
		this.Player = GameObject.FindGameObjectWithTag("Player").transform;
		this.EnemyAnimator = base.GetComponent<Animator>();
		this.agent = base.GetComponent<NavMeshAgent>();
		this.EnemyRigdbody = base.GetComponent<Rigidbody>();
		this.follow = this.IsHit = this.Death = false;
		this.audiocheck = true;
		this.ScoreAd = true;
		// Starts with the ragdoll off: limb rigidbodies are kinematic and their colliders
		// disabled.
		this.EnemyRagdollScript.DisableRagdoll(false);
	}
	private void Update() {
		// Because this block clears IsHit whenever Death is false, IsHit is already false in the
		// chase and attack checks below.
		if (this.IsHit && !this.Death) {
			this.EnemyAnimator.SetBool("Run", false);
			this.EnemyAnimator.SetBool("KickPunch", false);
			this.EnemyAnimator.SetTrigger("Hit");
			if (this.once) {
				this.once = false;
			}
			this.IsHit = false;
		}
		if (this.Health > 0 && !this.Death) {
			this.agent.SetDestination(this.Player.position);
			Vector3 playerPosition = this.Player.position;
			Vector3 vector = playerPosition - base.transform.position;
			float sqrMagnitude = vector.sqrMagnitude;
			// These are squared distances: 500 is about 22.4 units, 150 about 12.2 and 5 about 2.2,
			// within which the enemy attacks. Between 150 and 500 no branch runs, so speed and
			// animator keep their last values.
			if (sqrMagnitude >= 500f) {
				this.EnemyAnimator.SetBool("Run", false);
				this.EnemyAnimator.SetBool("KickPunch", false);
				this.agent.speed = 0f;
			} else if (sqrMagnitude > 5f && sqrMagnitude < 150f) {
				this.agent.speed = 5f;
				// SpiderFly appears with both values, so this reduces to the player's height lying
				// in one of three open bands: 9 to 25, 29 to 32 or 35 to 38. Outside them the
				// enemy stops, so a player at y = 27 halts it even within range.
				if (!this.IsHit && FlyBehaviour.SpiderFly && (((Component)this.Player).transform.position.y > 9f && ((Component)this.Player).transform.position.y < 25f) || (!this.IsHit && !FlyBehaviour.SpiderFly && (((Component)this.Player).transform.position.y > 9f && ((Component)this.Player).transform.position.y < 25f) || (!this.IsHit && FlyBehaviour.SpiderFly && (((Component)this.Player).transform.position.y > 29f && ((Component)this.Player).transform.position.y < 32f) || (!this.IsHit && !FlyBehaviour.SpiderFly && (((Component)this.Player).transform.position.y > 29f && ((Component)this.Player).transform.position.y < 32f) || (!this.IsHit && FlyBehaviour.SpiderFly && (((Component)this.Player).transform.position.y > 35f && ((Component)this.Player).transform.position.y < 38f) || (!this.IsHit && !FlyBehaviour.SpiderFly && (((Component)this.Player).transform.position.y > 35f && ((Component)this.Player).transform.position.y < 38f))))))) {
					this.EnemyAnimator.SetBool("Run", true);
					this.EnemyAnimator.SetBool("KickPunch", false);
				} else {
					this.agent.speed = 0f;
					this.EnemyAnimator.SetBool("Run", false);
					this.EnemyAnimator.SetBool("KickPunch", false);
				}
			} else if (sqrMagnitude <= 5f && FlyBehaviour.SpiderFly || (sqrMagnitude <= 5f && !FlyBehaviour.SpiderFly)) {
				this.agent.speed = 0f;
				if (!this.IsHit || sqrMagnitude > 5f && !FlyBehaviour.SpiderFly && Player.position.y < 1f && sqrMagnitude < 3f) {
					base.transform.LookAt(this.Player.position);
					this.EnemyAnimator.SetBool("Run", false);
					this.EnemyAnimator.SetBool("KickPunch", true);
				} else {
					this.EnemyAnimator.SetBool("Run", false);
					this.EnemyAnimator.SetBool("KickPunch", false);
				}
			}
		} else if (this.Health <= 0 && !this.IsHit && !this.Death) {
			this.IsHit = false;
			this.once = true;
			this.Death = true;
			this.agent.enabled = false;
			this.EnemyAnimator.SetBool("Run", false);
			this.EnemyAnimator.SetBool("KickPunch", false);
			this.DeathSoundpPlay();
			this.EnemyRigdbody.useGravity = true;
			// Direction 2 aligns the capsule with the local Z axis.
			base.GetComponent<CapsuleCollider>().direction = 2;
			this.EnemyAnimator.SetTrigger("Death");
			base.GetComponent<bl_MiniMapItem>().HideItem();
			base.GetComponent<EnemyAI>().enabled = false;
			UnityEngine.Object.Destroy(base.gameObject, 5f);
			this.GameplayScript.TotalEnemy = this.GameplayScript.TotalEnemy - 1;
			if (this.ScoreAd) {
				GamePlay.Score += 30;
			}
			this.ScoreAd = false;
		}
	}
	/// <summary>
	/// audiocheck lets only the first hit play the hit sound at once. Every hit also schedules
	/// HitSoundPlay 2 seconds later, and only the Male path resets audiocheck.
	/// </summary>
	public void gotHit() {
		if (this.Health > 0) {
			this.IsHit = true;
			this.once = true;
			if (this.audiocheck) {
				this.HitAudioSource.PlayOneShot(this.Male ? this.HitSound : this.HitSoundF);
				this.audiocheck = false;
			}
			this.Invoke("HitSoundPlay", 2f);
		}
	}
	/// <summary>
	/// Runs 2 seconds after each gotHit. Only the male voice reopens audiocheck, so a female enemy
	/// plays the immediate hit sound at most once.
	/// </summary>
	public void HitSoundPlay() {
		if (this.Male) {
			this.audiocheck = true;
			this.HitAudioSource.PlayOneShot(this.HitSound);
		} else {
			this.HitAudioSource.PlayOneShot(this.HitSoundF);
		}
	}
	public void DeathSoundpPlay() {
		if (this.Male) {
			this.audiocheck = true;
			this.HitAudioSource.PlayOneShot(this.DeathSound);
		} else {
			this.HitAudioSource.PlayOneShot(this.DeathSoundF);
		}
	}
	/// <summary>
	/// Expects at least two AttackCollider entries and switches the first two together.
	/// </summary>
	public void FncAttack(bool isOn) {
		this.AttackCollider[0].SetActive(isOn);
		this.AttackCollider[1].SetActive(isOn);
	}
	/// <summary>
	/// Another way to die, which hands the body to physics. The ragdoll is switched on and the
	/// animator off, then the same count, score and 5 second destruction as the Health path follow.
	/// </summary>
	public void PlayerRopeHealth() {
		this.EnemyRagdollScript.DisableRagdoll(true);
		this.agent.enabled = false;
		this.EnemyAnimator.SetBool("Run", false);
		this.EnemyAnimator.SetBool("KickPunch", false);
		this.DeathSoundpPlay();
		this.EnemyRigdbody.useGravity = true;
		base.GetComponent<bl_MiniMapItem>().HideItem();
		base.GetComponent<EnemyAI>().enabled = false;
		UnityEngine.Object.Destroy(base.gameObject, 5f);
		this.GameplayScript.TotalEnemy = this.GameplayScript.TotalEnemy - 1;
		this.EnemyAnimator.enabled = false;
		if (this.ScoreAd) {
			GamePlay.Score += 30;
		}
		this.ScoreAd = false;
	}
}
