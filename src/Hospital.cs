/*
 * Awards a score when the player reaches the hospital trigger, then switches the scene: enemies
 * and DroDes appear, the hospital and injured markers hide, sounds play and this object is
 * destroyed.
 */
using UnityEngine;

public class Hospital : MonoBehaviour {


	MoveBehaviour MoveBehaviourScript;
	GameObject Player;
	public GameObject Injured;

	public GameObject hospital;

	public GameObject Enemy;

	public GameObject DroDes;

	bool ScoreBoolt;



	// Use this for initialization
	void Start () {
		MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
		ScoreBoolt = true;
		hospital.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)



	{

		if (other.gameObject.tag == "Player") {
			
			// ScoreBoolt limits the 30-point bonus to the first entry.
			if(ScoreBoolt)
			{
				
				GamePlay.Score += 30;
				
			}
			
			ScoreBoolt = false;
			
			MoveBehaviourScript.triggerSoundT();

			Enemy.gameObject.SetActive(true);

			DroDes.gameObject.SetActive(true);

			hospital.gameObject.SetActive(false);

			Injured.gameObject.SetActive (false);

			// Destroy with zero delay still takes effect only at the end of the frame, so the
			// calls below still run on this object.
			Destroy (gameObject, 0);

			gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();

				MoveBehaviourScript.MoneySoundE();

		}


	}






}
