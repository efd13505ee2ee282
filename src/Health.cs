/*
 * Restores health when the player enters this trigger: the HealthC pickup is hidden and
 * GamePlay.Health rises by 25.
 */
using UnityEngine;

public class Health : MonoBehaviour {


	MoveBehaviour MoveBehaviourScript;

	public GameObject HealthC;

	void Start () {

		MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)



	{

		if (other.gameObject.tag == "Player") {


			HealthC.gameObject.SetActive(false);
			GamePlay.Health += 25f;

		}

	}







}
