/*
 * Locks the cursor when play starts and frees it on Escape, with nothing that locks it again.
 */
using UnityEngine;

public class lockCursor : MonoBehaviour {
	
	public void  Start (){
		Screen.lockCursor = true;
	}

	public void  Update (){
		if(Input.GetKeyDown("escape"))
			Screen.lockCursor = false;
	}
	public void  Main (){}
}
