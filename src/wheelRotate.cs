using UnityEngine;

/// <summary>
/// Turns its wheel every frame while enabled; MoveObjects switches it off while the car waits.
/// </summary>
public class wheelRotate : MonoBehaviour {

	// Degrees per second about the wheel's axle.
	public float Speed = 360;

	void Update () {
		transform.Rotate (Speed * Time.deltaTime, 0, 0);
	}
}
