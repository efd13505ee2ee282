using UnityEngine;

public class TriggerEnter : MonoBehaviour {
    MoveBehaviour MoveBehaviourScript;
	// Use this for initialization
	void Start () {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Each trigger entry by the player costs one health point; staying inside costs nothing more.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MoveBehaviourScript.PlayerHit();
            GamePlay.Health -= 1;

        }
    }

}
