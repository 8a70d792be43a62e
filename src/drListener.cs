/*
 * Relays item-fetch and JSON user-info calls to dimeRocker's static methods.
 */
using UnityEngine;

public class drListener : MonoBehaviour {

	public void FetchItems(){
		dimeRocker.CanvasFetchItems();
	}
	
	public void SetUserInfo(string json){
		dimeRocker.SetUserInfo(json);
	}
}
