/*
 * Shoot casts a ray from the screen centre up to 500 units, stores whatever it hits, and on an
 * object tagged Zombie spawns randomly chosen blood prefabs at the hit point, turned to face along
 * the surface normal.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Player_Shoot : MonoBehaviour
{
	public GameObject targetedObject;

	public GameObject[] bloodSpurts;

	public int bloodNumber;

	public int bloodAmmount;

	public Player_Shoot()
	{
		bloodSpurts = new GameObject[13];
	}

	public virtual void Shoot()
	{
		Ray ray = camera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(ray, out hitInfo, 500f))
		{
			targetedObject = hitInfo.collider.gameObject;
			if (hitInfo.collider.gameObject.tag == "Zombie")
			{
				bloodAmmount = UnityEngine.Random.Range(1, 4);
				// Integer Range(1, 4) gives 1 to 3, and the loop runs from 0 through that value
				// inclusive, so 2 to 4 spurts appear.
				for (int i = 0; i <= bloodAmmount; i = 1 + i)
				{
					// Any slot of the array set up in the constructor, 0 to 12.
					bloodNumber = UnityEngine.Random.Range(0, bloodSpurts.Length);
					UnityEngine.Object.Instantiate(bloodSpurts[bloodNumber], hitInfo.point, Quaternion.FromToRotation(Vector3.up, hitInfo.normal));
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
