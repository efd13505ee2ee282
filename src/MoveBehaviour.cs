using UnityEngine;

/// <summary>
/// The player's punch, kick, hit and death. IsFight and IsFightKick stay true while a blow lands,
/// so the hand and foot hit boxes (Enemyfight, PlayerKickP) only hurt an enemy during it.
/// </summary>
public class MoveBehaviour : MonoBehaviour {

	public static bool IsFight;
	public static bool IsFightKick;

	Animator PlayerAnimator;
	public AudioSource PlayerAudioSource;
	public AudioClip TriggerSound, MoneySound;

	// How long a punch or a kick lands, in seconds.
	public float BlowTime = 0.5f;

	void Awake () {
		IsFight = false;
		IsFightKick = false;
		PlayerAnimator = GetComponent<Animator> ();
	}

	public void Punch () {
		IsFight = true;
		PlayerAnimator.SetTrigger ("Punch");
		Invoke ("BlowEnd", BlowTime);
	}

	public void Kick () {
		IsFightKick = true;
		PlayerAnimator.SetTrigger ("Kick");
		Invoke ("BlowEnd", BlowTime);
	}

	void BlowEnd () {
		IsFight = false;
		IsFightKick = false;
	}

	public void triggerSoundT () {
		PlayerAudioSource.PlayOneShot (TriggerSound);
	}

	public void MoneySoundE () {
		PlayerAudioSource.PlayOneShot (MoneySound);
	}

	public void PlayerHit () {
		PlayerAnimator.SetTrigger ("Hit");
	}

	public void Death () {
		PlayerAnimator.SetTrigger ("Death");
	}
}
