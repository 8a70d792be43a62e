/*
 * Draws a credits screen with Unity's immediate-mode GUI, redrawn on each OnGUI call: a stretched
 * background, two buttons and two fixed text boxes.
 */
using UnityEngine;

public class creditsPage : MonoBehaviour {
	
	public GUISkin menueSkin;
	public Texture2D background;
	
	public void OnGUI () {
		
		GUI.skin = menueSkin;	    
		GUI.DrawTexture(new Rect(0, 0, 800, 650), background, ScaleMode.StretchToFill, true, 1f);

	    if(GUI.Button(new Rect(23,120,276,71), "Back","menueButton")) {
		    // Leaves this screen by loading the scene at build index 0.
		    Application.LoadLevel(0);}
	    
	    if(GUI.Button(new Rect(23,191,276,71), "Moya Site","menueButton")) {
		    Application.OpenURL("http://game.example/");}
		   
		GUI.Box(new Rect(30, 270, 300, 25), "Coding : Sam Rivers");
		GUI.Box(new Rect(30, 295, 390, 25), "Art : Lee Harper, Kim Shaw");
	}
}
