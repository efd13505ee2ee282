using UnityEngine;

/// <summary>
/// Holds a flag that ropeoff sets; nothing here clears it after Start.
/// </summary>
public class newRopeBeh : MonoBehaviour {

	public bool isropebool;

    // Use this for initialization
    void Start () {
		isropebool = false;	

	}
	
	// Update is called once per frame
	void Update () {
		
	}

   public void ropeoff()
	{
		isropebool = true;
	}
}
