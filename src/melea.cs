/*
 * Each frame, a ray from the screen centre up to 5 units stores what it hits in targetedObject for
 * bat to read; a miss keeps the previous target.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class melea : MonoBehaviour
{
	public GameObject targetedObject;

	public melea()
	{
	}

	public virtual void Update()
	{
		Ray ray = camera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(ray, out hitInfo, 5f))
		{
			targetedObject = hitInfo.collider.gameObject;
		}
	}

	public virtual void Main()
	{
	}
}
