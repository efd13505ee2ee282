using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class CarSound : MonoBehaviour {
	public AudioSource Audio;
	private void Start() { }
	private void Update() { }
	private void OnCollisionEnter(Collision col) {
		// Plays only when the other object's name is exactly "Untagged"; its tag is not checked.
		if (((UnityEngine.Object)col.gameObject).name == "Untagged") {
			MonoBehaviour.print("kaaam hogaya");
			this.Audio.Play();
		}
	}
}
