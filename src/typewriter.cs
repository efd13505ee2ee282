/*
 * Types out the Text component's starting string one character every 0.05 s, then enables
 * PlayButton and sets the static ButtonEnable flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class typewriter : MonoBehaviour {

	private Text txt;
	private string story;
    public Button PlayButton;
    public static bool ButtonEnable;
	public void Start () {
        PlayButton.interactable =false;
        ButtonEnable = false;
        txt = GetComponent <Text>();
        // The text is read before being cleared, so whatever text the scene gives is what gets
        // typed out.
        story = txt.text;
		txt.text = string.Empty;
		StartCoroutine ("PlayText");
	}
	
	private IEnumerator PlayText (){
		foreach(char c in story){
			txt.text += c;
			yield return new WaitForSeconds (0.05f);
		}
         ButtonEnable = true;
        PlayButton.interactable = true;
    }
}
