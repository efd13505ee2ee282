/*
 * Applies a bought skin texture to the tagged player's skinned mesh at start, using purchase flags
 * read from PlayerPrefs, and offers three public calls that swap the first child Renderer's main
 * texture under this object to P1, P2 or P3.
 */
using UnityEngine;

public class PlayerTexture : MonoBehaviour
{
    public GameObject player;
    public Texture P1;
    public Texture P2, P3;
    private SkinnedMeshRenderer skinMeshRenderer;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        skinMeshRenderer = player.GetComponentInChildren<SkinnedMeshRenderer>();
        if (PlayerPrefs.GetInt("Buy1") == 1)
        {
            skinMeshRenderer.material.mainTexture = P1;
        }
        // These checks run in order, so a later flag wins: with Buy1 and Buy3 both 1, the player
        // ends with P3.
        if (PlayerPrefs.GetInt("Buy2") == 1)
        {
            skinMeshRenderer.material.mainTexture = P2;
        }
        if (PlayerPrefs.GetInt("Buy3") == 1)
        {
            skinMeshRenderer.material.mainTexture = P3;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void P1Texture1()
    {
        GetComponentInChildren<Renderer>().material.mainTexture = P1;
    }
    public void P2Texture2()
    {
        GetComponentInChildren<Renderer>().material.mainTexture = P2;
    }
    public void P3Texture3()
    {
        GetComponentInChildren<Renderer>().material.mainTexture = P3;
    }
}
