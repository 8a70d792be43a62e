/*
 * Fires and reloads a crossbow. Fire does nothing while the game manager reports a pause or the
 * clip is empty. Otherwise it shoots only once timeCounter has reached fireRate, and FixedUpdate
 * raises timeCounter by one each physics step. FixedUpdate also moves an overfull clip back into
 * the reserve one arrow per step, and shows arrowDisplay only while ammo is at least 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class crossBow : MonoBehaviour
{
	public int timeCounter;

	public int fireRate;

	public int ammo;

	public int totalAmmo;

	public int ammoPerClip;

	public int damage;

	public GameObject arrowDisplay;

	public GameObject arrow;

	public int initialSpeed;

	public GameObject shootSound;

	public crossBow()
	{
		initialSpeed = 20;
	}

	public virtual void Start()
	{
	}

	public virtual void Fire()
	{
		if (GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false)
		{
			if (ammo == 0)
			{
				print("Player is out of ammunition");
			}
			else
			{
				// The sound spawns on every Fire call with ammo, even when the rate check below
				// holds the shot back.
				Instantiate(shootSound, transform.position, transform.rotation);
				if (timeCounter >= fireRate)
				{
					timeCounter = 0;
					fireOneShot();
				}
			}
		}
	}

	public virtual void fireOneShot()
	{
		GameObject newArrow = (GameObject)UnityEngine.Object.Instantiate(arrow, transform.position, transform.rotation);
		newArrow.rigidbody.velocity = transform.TransformDirection(new Vector3(0f, 0f, checked(initialSpeed * -1)));
		Physics.IgnoreCollision(newArrow.collider, transform.root.collider);
		animation.Play("crossBowShoot");
		checked
		{
			ammo--;
		}
	}

	public virtual void Reload()
	{
		// Reloads only when the clip isn't full; a full clip, or the whole reserve when it holds
		// less, is added at once and any surplus is returned by FixedUpdate.
		if (totalAmmo >= 1 && ammo <= checked(ammoPerClip - 1))
		{
			animation.Play("crossBowReload");
			int rounds = Mathf.Min(ammoPerClip, totalAmmo);
			checked
			{
				ammo += rounds;
				totalAmmo -= rounds;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		checked
		{
			timeCounter++;
		}
		// With a clip of 5, 2 loaded and 10 in reserve, Reload gives 7 and 5; two steps here then
		// leave 5 and 7.
		if (ammo > ammoPerClip)
		{
			checked
			{
				ammo--;
				totalAmmo++;
			}
		}
		if (ammo >= 1)
		{
			arrowDisplay.SetActiveRecursively(true);
		}
		else
		{
			arrowDisplay.SetActiveRecursively(false);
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
