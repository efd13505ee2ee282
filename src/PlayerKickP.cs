/*
 * Kick hitbox: while MoveBehaviour.IsFightKick is set, an enemy entering the trigger is told it
 * was hit and loses 3 health, and a punch particle spawns here.
 */
using UnityEngine;

public class PlayerKickP : MonoBehaviour {

	public ParticleSystem PunchParticle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.tag == "Enemy" && MoveBehaviour.IsFightKick){
			Other.gameObject.GetComponent<EnemyAI>().gotHit();
			Other.gameObject.GetComponent<EnemyAI>().Health = Other.gameObject.GetComponent<EnemyAI>().Health-3;

			Instantiate(PunchParticle, transform.position, transform.rotation);
		}
	}

}
