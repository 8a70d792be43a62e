/*
 * While a collider stays inside the trigger, releasing E calls Spawn by runtime name lookup on the
 * spawn manager found in Start, and then disables this component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class startGameSwitch : MonoBehaviour
{
	public GameObject spawnManagerObject;

	private object spawnScript;

	public startGameSwitch()
	{
	}

	public virtual void Start()
	{
		spawnScript = (spawnManager)spawnManagerObject.GetComponent(typeof(spawnManager));
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (Input.GetKeyUp("e"))
		{
			UnityRuntimeServices.Invoke(spawnScript, "Spawn", new object[0], typeof(MonoBehaviour));
			enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
