/*
 * Main menu drawn with immediate-mode GUI: Start clears the stored score, and three buttons load
 * build scenes 1, 3 and 2.
 */
using UnityEngine;

public class mainMenue : MonoBehaviour {
	
	public GUISkin menueSkin;
	public Texture2D background;

	public void Start () {
		// Resets the score kept in PlayerPrefs to 0 each time this menu starts, before any button
		// can be pressed.
		PlayerPrefs.SetInt("playerScore", 0);
	}
	
	public void OnGUI () {
		
		GUI.skin = menueSkin;	    
		GUI.DrawTexture(new Rect(0, 0, 800, 650), background, ScaleMode.StretchToFill, true, 1f);

	    if(GUI.Button(new Rect(23,120,276,71), "Play","menueButton")) {
		    Application.LoadLevel(1);}
	    
	    if(GUI.Button(new Rect(23,191,276,71), "High Scores","menueButton")) {
		    Application.LoadLevel(3);}
	    
	    if(GUI.Button(new Rect(23,261,276,71), "Credits","menueButton")) {
		    Application.LoadLevel(2);}

	}
}
