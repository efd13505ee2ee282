using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class CarSound : MonoBehaviour {
	public AudioSource Audio;
	private void Start() { }
	private void Update() { }
	private void OnCollisionEnter(Collision col) {
		// Plays when the other object is untagged, the same check as DestroyVehicle's.
		if (col.gameObject.tag == "Untagged") {
			MonoBehaviour.print("kaaam hogaya");
			this.Audio.Play();
		}
	}
}
