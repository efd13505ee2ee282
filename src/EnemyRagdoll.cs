/*
 * Switches an enemy's ragdoll between animated and physics-driven states by walking every
 * Rigidbody and Collider under playerRoot.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class EnemyRagdoll : MonoBehaviour {
	public GameObject playerRoot;
	[NonSerialized]
	private PlayerKickP PlayerKickPScript;
	[NonSerialized]
	private Enemyfight EnemyfightScript;
	private void Start() {
		this.PlayerKickPScript = UnityEngine.Object.FindObjectOfType<PlayerKickP>();
		this.EnemyfightScript = UnityEngine.Object.FindObjectOfType<Enemyfight>();
	}
	private void Update() { }
	/// <summary>
	/// With active true the rigidbodies are simulated and the colliders enabled; with false they
	/// are kinematic and the colliders disabled. Colliders on objects tagged Test are left as they
	/// are. GetComponentsInChildren includes playerRoot itself but skips inactive children.
	/// </summary>
	public void DisableRagdoll(bool active) {
		Component[] componentsInChildren = this.playerRoot.GetComponentsInChildren(typeof(Rigidbody));
		Component[] componentsInChildren2 = this.playerRoot.GetComponentsInChildren(typeof(Collider));
		Component[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++) {
			Rigidbody rigidbody = (Rigidbody)array[i];
			rigidbody.isKinematic = !active;
		}
		Component[] array2 = componentsInChildren2;
		for (int j = 0; j < array2.Length; j++) {
			Collider collider = (Collider)array2[j];
			if (((UnityEngine.Component)collider).gameObject.tag != "Test") {
				collider.enabled = active;
			}
		}
	}
}
