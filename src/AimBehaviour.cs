using UnityEngine;

/// <summary>
/// Aim mode for a rope throw: Rope casts its aim ray once while aim is on.
/// </summary>
public class AimBehaviour : MonoBehaviour {

	public bool aim;

	Animator PlayerAnimator;

	void Awake () {
		PlayerAnimator = GetComponent<Animator> ();
	}

	public void AimManagement () {
		aim = true;
		PlayerAnimator.SetBool ("Aim", true);
	}
}
