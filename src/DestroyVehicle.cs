/*
 * Tracks damage on a vehicle and turns it into a burning wreck, which is removed 7 seconds later.
 * The wreck comes either when its hit points run out or after a qualifying collision. Start resets
 * hitPoints and allows collision explosions only from 1.25 seconds in. GetHit and OnCollisionEnter
 * both lead into ExplodeVehicle, which clears once so that GetHit cannot start another explosion
 * afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class DestroyVehicle : MonoBehaviour {
	public int hitPoints;
	public GameObject Explosion;
	public GameObject Fire;
	public GameObject Smoke;
	public GameObject Components;
	public GameObject FL;
	public GameObject FR;
	public GameObject BL;
	public GameObject BR;
	public Material Burnt;
	[NonSerialized]
	private bool once;
	[NonSerialized]
	private bool once1;
	public AudioClip ExplosionSound;
	public AudioSource Audiosource;
	[NonSerialized]
	private Rope RopeScript;
	private void Start() {
		// Overrides any inspector value. Counting down from 15, the 8th GetHit leaves 7 and shows
		// smoke, and the 15th reaches 0 and explodes.
		this.hitPoints = 15;
		this.once = true;
		this.RopeScript = UnityEngine.Object.FindObjectOfType<Rope>();
		this.Invoke("MakeVAriableTrue", 1.25f);
	}
	private void Update() { }
	private void OnCollisionEnter(Collision collision) {
		// Needs a Rope in the scene, or RopeScript is null here; once1 allows a single scheduled
		// explosion, and once none after the vehicle has exploded from hits.
		if (collision.gameObject.tag == "Untagged" && this.once1 && this.once && this.RopeScript.IsSmoke) {
			this.Smoke.SetActive(true);
			this.Invoke("ExplodeVehicle", 1.5f);
			this.once1 = false;
		}
	}
	public void MakeVAriableTrue() {
		this.once1 = true;
	}
	public void GetHit() {
		this.hitPoints--;
		if (this.hitPoints <= 7 && this.hitPoints > 0) {
			this.Smoke.SetActive(true);
		}
		if (this.hitPoints <= 0 && this.once) {
			this.ExplodeVehicle();
		}
	}
	public void ExplodeVehicle() {
		this.Components.GetComponent<BoxCollider>().enabled = true;
		this.once = false;
		this.blastSound();
		this.Explosion.SetActive(true);
		this.ApplyForceToWheels();
		this.Fire.SetActive(true);
		// The body gets physics only here, then a 150 upward push and the Burnt material.
		this.Components.gameObject.AddComponent<Rigidbody>();
		this.Components.gameObject.GetComponent<Rigidbody>().AddForce(0f, 150f, 0f);
		this.Components.gameObject.GetComponent<MeshRenderer>().material = this.Burnt;
		this.Invoke("HideVehicle", 7f);
	}
	/// <summary>
	/// Throws the wheels outward. The left wheels (FL, BL) are pushed toward negative x and the
	/// right ones toward positive x, all with the same 350 upward component.
	/// </summary>
	private void ApplyForceToWheels() {
		this.FL.gameObject.AddComponent<Rigidbody>();
		this.FL.gameObject.GetComponent<Rigidbody>().AddForce(-350f, 350f, 0f);
		this.BL.gameObject.AddComponent<Rigidbody>();
		this.BL.gameObject.GetComponent<Rigidbody>().AddForce(-350f, 350f, 0f);
		this.FR.gameObject.AddComponent<Rigidbody>();
		this.FR.gameObject.GetComponent<Rigidbody>().AddForce(350f, 350f, 0f);
		this.BR.gameObject.AddComponent<Rigidbody>();
		this.BR.gameObject.GetComponent<Rigidbody>().AddForce(350f, 350f, 0f);
	}
	public void HideVehicle() {
		UnityEngine.Object.Destroy(base.gameObject);
	}
	public void blastSound() {
		this.Audiosource.Play();
	}
}
