using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class flameThrower : MonoBehaviour
{
	public GameObject fflame;

	public int ammo;

	public int totalAmmo;

	public int ammoPerClip;

	public flameThrower()
	{
	}

	public virtual void Update()
	{
		if (Input.GetButton("Fire1"))
		{
			// Each frame the button is held and ammo remains, one unit is spent.
			if (GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false && ammo >= 1)
			{
				fflame.particleEmitter.emit = true;
				checked
				{
					ammo--;
				}
			}
			// Out of ammo or paused, the flame goes out while the button is still held.
			else
			{
				fflame.particleEmitter.emit = false;
			}
		}
		else
		{
			fflame.particleEmitter.emit = false;
			// The tank refills one unit a frame from the reserve, up to ammoPerClip.
			if (ammo < ammoPerClip && totalAmmo >= 1)
			{
				checked
				{
					ammo++;
					totalAmmo--;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (gameObject.active)
		{
			checked
			{
				GUI.Label(new Rect(Screen.width - 70, Screen.height - 50, 100f, 50f), ammo.ToString() + " / ");
				GUI.Label(new Rect(Screen.width - 50, Screen.height - 50, 100f, 50f), totalAmmo.ToString());
			}
		}
	}

	public virtual void Main()
	{
	}
}
