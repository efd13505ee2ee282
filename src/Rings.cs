using UnityEngine;

/// <summary>
/// A ring worth 30 points when the player flies through it.
/// </summary>
public class Rings : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    bool PSbool;
    public GameObject InGameDes, Enemy;
    // Use this for initialization

    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        PSbool = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Player")
            return;
        if (other.gameObject.tag == "Player" && PSbool)
        {


            GamePlay.Score += 30;
        }

        // Only the player takes the ring: it is destroyed and plays the sound once taken.
        PSbool = false;

        Destroy(this.gameObject, 0f);
        MoveBehaviourScript.triggerSoundT();
        this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
        // Exact match: scores that skip over 210 never reveal the next objective.
        if (GamePlay.Score == 210)
        {
            InGameDes.gameObject.SetActive(true);
            Enemy.gameObject.SetActive(true);

        }
    }
}
