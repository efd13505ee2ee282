/*
 * Damages enemies that enter this trigger while the player's fight flags are set. Each hit calls
 * gotHit, removes 3 Health and spawns the punch particle here.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class Enemyfight : MonoBehaviour {
	public ParticleSystem PunchParticle;
	private void Start() { }
	private void Update() { }
	private void OnTriggerEnter(Collider Other) {
		if (((UnityEngine.Component)Other).gameObject.tag == "Enemy" && (MoveBehaviour.IsFight || MoveBehaviour.IsFightKick)) {
			((UnityEngine.Component)Other).gameObject.GetComponent<EnemyAI>().gotHit();
			((UnityEngine.Component)Other).gameObject.GetComponent<EnemyAI>().Health = ((UnityEngine.Component)Other).gameObject.GetComponent<EnemyAI>().Health - 3;
			UnityEngine.Object.Instantiate<ParticleSystem>(this.PunchParticle, base.transform.position, base.transform.rotation);
		}
	}
}
