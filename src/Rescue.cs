/*
 * Handles a rescue pickup. When this trigger meets a collider tagged Rescue, it awards 30 points,
 * reveals the hospital markers, the pick destination and the injured object, hides four particle
 * objects, removes the touched object from the minimap and the scene, and plays the money sound.
 */
using UnityEngine;

public class Rescue : MonoBehaviour {

    MoveBehaviour MoveBehaviourScript;
    GameObject Player;
    public GameObject Injured, hospital,Particles,particle9,particle17,hospital2,hospital3,PickDes,hospital4,particle3,hospital5;
    bool ScoreBool;
    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        ScoreBool=true;
        // Only three of the five hospital markers are hidden here; hospital4 and hospital5 keep
        // their scene state until the trigger.
        hospital.gameObject.SetActive(false);
        hospital2.gameObject.SetActive(false);
        hospital3.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Rescue")
        {
            // ScoreBool keeps later Rescue contacts from scoring again, though the reveal and
            // destroy steps still run.
            if (ScoreBool)
            {
                GamePlay.Score += 30;
            }
            ScoreBool = false;

            PickDes.gameObject.SetActive(true);
            hospital.gameObject.SetActive(true);
            hospital2.gameObject.SetActive(true);
            hospital3.gameObject.SetActive(true);
            hospital4.gameObject.SetActive(true);
            hospital5.gameObject.SetActive(true);

            Injured.gameObject.SetActive(true);

            this.Particles.gameObject.SetActive(false);
            particle9.gameObject.SetActive(false);
            particle17.gameObject.SetActive(false);
            particle3.gameObject.SetActive(false);
            other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            Destroy(other.gameObject);

			MoveBehaviourScript.MoneySoundE();
        }
    }
}
