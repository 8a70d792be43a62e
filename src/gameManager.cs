/*
 * Holds the pause flag that enemies and the spawner read each frame through the object named
 * gameManager.
 */
using UnityEngine;

public class gameManager : MonoBehaviour {
	public bool gamePaused;
	
	public void  PauseGame (){
		gamePaused = true;
	}
	
	public void  ResumeGame (){
		gamePaused = false;
	}
	
	public void  Update (){
	}
	public void  Main (){}
}
