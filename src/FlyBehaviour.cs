using UnityEngine;

/// <summary>
/// The fly button switches SpiderFly, which the enemies read; gravity is off while flying.
/// </summary>
public class FlyBehaviour : MonoBehaviour {

	public static bool SpiderFly;

	Rigidbody PlayerRigidbody;

	void Awake () {
		SpiderFly = false;
		PlayerRigidbody = GetComponent<Rigidbody> ();
	}

	public void Fly () {
		SpiderFly = !SpiderFly;
		PlayerRigidbody.useGravity = !SpiderFly;
	}
}
