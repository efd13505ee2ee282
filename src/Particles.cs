/*
 * Collectible point: on the player's first entry it adds 30 to GamePlay.Score, plays a sound,
 * hides its minimap icon and destroys itself. When the score reaches a total set for the current
 * level, it reveals InGameDes and GreenPoint.
 */
using UnityEngine;

public class Particles : MonoBehaviour {

	MoveBehaviour MoveBehaviourScript;

	bool PSbool;

	public GameObject InGameDes;

	public GameObject GreenPoint;

	// Use this for initialization
	void Start () {
	
		MoveBehaviourScript=FindObjectOfType<MoveBehaviour>();

		PSbool = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "Player") {

			if(PSbool)
			{

			GamePlay.Score+=30;

			}

			PSbool=false;
			
			Destroy(gameObject,0);

			
			MoveBehaviourScript.triggerSoundT();

			gameObject.GetComponent<bl_MiniMapItem>().HideItem ();

			// Each pair links a LevelNumber to a target score; on level 2, for example, the reveal
			// happens when the score equals 210, such as after seven 30-point pickups.
			if (PlayerPrefs.GetInt("LevelNumber")==2&&GamePlay.Score==210||PlayerPrefs.GetInt("LevelNumber")==11&&GamePlay.Score==330||PlayerPrefs.GetInt("LevelNumber")==13&&GamePlay.Score==510||PlayerPrefs.GetInt("LevelNumber")==7&&GamePlay.Score==330||PlayerPrefs.GetInt("LevelNumber")==16&&GamePlay.Score==690||PlayerPrefs.GetInt("LevelNumber")==20&&GamePlay.Score==690) {

				InGameDes.gameObject.SetActive (true);

				GreenPoint.gameObject.SetActive(true);

			}

		}
		
		
	}



}
