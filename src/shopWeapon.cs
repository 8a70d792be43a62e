/*
 * Runs a weapon shop at a fixed spot. Update copies the player's cash and tracks whether the
 * player is within 3 units. It opens the shop on E, pausing the game and freeing the cursor, and
 * closes it when the player leaves. It also turns weaponNow into one true flag among weapon1 to
 * weapon6. While the shop is open, OnGUI lets the player pick a page, buy a weapon by paying cash
 * and writing a code into a free slot of playerWeapon's weaponsList, or buy ammo for that weapon's
 * reserve. The static haveWeapon fields hold ownership shared by every instance.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shopWeapon : MonoBehaviour
{
	public GameObject player;

	private GameObject playerWeaponHolder;

	private playerWeapon playerWeaponScript;

	public Transform playerGame;

	public bool inRange;

	public bool shopOn;

	/// <summary>
	/// Selects the shop page, 1 to 6, in the order of the buttons in OnGUI; any other value leaves
	/// the previous flags set.
	/// </summary>
	public int weaponNow;

	public int cash;

	public bool weapon1;

	public string weapon1desc;

	public string weapon1stats;

	/// <summary>
	/// Starts at 1, so the first page counts as owned and its Buy button does nothing.
	/// </summary>
	public static int haveWeapon1 = 1;

	public static int haveWeapon1ammo = 0;

	public bool weapon2;

	public string weapon2desc;

	public string weapon2stats;

	public static int haveWeapon2 = 0;

	public static int haveWeapon2ammo = 0;

	public bool weapon3;

	public string weapon3desc;

	public string weapon3stats;

	public static int haveWeapon3 = 0;

	public static int haveWeapon3ammo = 0;

	public bool weapon4;

	public string weapon4desc;

	public string weapon4stats;

	public static int haveWeapon4 = 0;

	public static int haveWeapon4ammo = 0;

	public bool weapon5;

	public string weapon5desc;

	public string weapon5stats;

	public static int haveWeapon5 = 0;

	public static int haveWeapon5ammo = 0;

	public bool weapon6;

	public string weapon6desc;

	public string weapon6stats;

	public static int haveWeapon6 = 0;

	public static int haveWeapon6ammo = 0;

	public GameObject pistolObject;

	private pistol pistolScript;

	public GameObject crossBowObject;

	private crossBow crossBowScript;

	public GameObject flamerObject;

	private flameThrower flamerScript;

	public GameObject tommyGunObject;

	private tommyGun tommyGunScript;

	public shopWeapon()
	{
		// The shop opens on the first page, the Bat.
		weaponNow = 1;
		weapon1desc = string.Empty;
		weapon1stats = string.Empty;
		weapon2desc = string.Empty;
		weapon2stats = string.Empty;
		weapon3desc = string.Empty;
		weapon3stats = string.Empty;
		weapon4desc = string.Empty;
		weapon4stats = string.Empty;
		weapon5desc = string.Empty;
		weapon5stats = string.Empty;
		weapon6desc = string.Empty;
		weapon6stats = string.Empty;
	}

	public virtual void Start()
	{
		// playerWeapon comes from the object tagged MainCamera; each weapon script comes from its
		// own assigned object so that ammo purchases can raise its reserve.
		playerWeaponHolder = GameObject.FindWithTag("MainCamera");
		playerWeaponScript = playerWeaponHolder.GetComponent<playerWeapon>();
		pistolScript = pistolObject.GetComponent<pistol>();
		crossBowScript = crossBowObject.GetComponent<crossBow>();
		flamerScript = flamerObject.GetComponent<flameThrower>();
		tommyGunScript = tommyGunObject.GetComponent<tommyGun>();
		// What a past game bought went with its weapon list; this level's list starts empty.
		haveWeapon2 = haveWeapon3 = haveWeapon4 = haveWeapon5 = haveWeapon6 = 0;
	}

	public virtual void Update()
	{
		// Cash is copied from playerManager every frame; OnGUI writes each deduction back to it.
		cash = player.GetComponent<playerManager>().cash;
		// Being within 3 units sets inRange; moving away clears it.
		if (!(Vector3.Distance(playerGame.position, transform.position) >= 3))
		{
			inRange = true;
		}
		else if (!(Vector3.Distance(playerGame.position, transform.position) <= 3))
		{
			// At exactly 3 units neither branch runs and the state stays as it was; beyond 3, this
			// branch repeats every frame, sending ResumeGame and locking the cursor each time.
			inRange = false;
			shopOn = false;
			GameObject.Find("gameManager").SendMessage("ResumeGame");
			Screen.lockCursor = true;
		}
		// E works only while inRange, and nothing but leaving range sets shopOn back to false, so
		// the shop stays open until the player walks away.
		if (Input.GetKeyDown("e") && inRange)
		{
			shopOn = true;
			GameObject.Find("gameManager").SendMessage("PauseGame");
			Screen.lockCursor = false;
		}
		// For a value of 1 to 6 exactly one flag ends up true, and OnGUI draws the page whose flag
		// is set.
		if (weaponNow == 1)
		{
			weapon1 = true;
			weapon2 = false;
			weapon3 = false;
			weapon4 = false;
			weapon5 = false;
			weapon6 = false;
		}
		if (weaponNow == 2)
		{
			weapon1 = false;
			weapon2 = true;
			weapon3 = false;
			weapon4 = false;
			weapon5 = false;
			weapon6 = false;
		}
		if (weaponNow == 3)
		{
			weapon1 = false;
			weapon2 = false;
			weapon3 = true;
			weapon4 = false;
			weapon5 = false;
			weapon6 = false;
		}
		if (weaponNow == 4)
		{
			weapon1 = false;
			weapon2 = false;
			weapon3 = false;
			weapon4 = true;
			weapon5 = false;
			weapon6 = false;
		}
		if (weaponNow == 5)
		{
			weapon1 = false;
			weapon2 = false;
			weapon3 = false;
			weapon4 = false;
			weapon5 = true;
			weapon6 = false;
		}
		if (weaponNow == 6)
		{
			weapon1 = false;
			weapon2 = false;
			weapon3 = false;
			weapon4 = false;
			weapon5 = false;
			weapon6 = true;
		}
	}

	public virtual void OnGUI()
	{
		checked
		{
			// Everything below is drawn only while the shop is open, so its buttons can't be
			// clicked at any other time.
			if (shopOn)
			{
				GUI.Box(new Rect(100, 100, 400, 210), " ");
				if (GUI.Button(new Rect(110, 110, 100, 20), "Bat"))
				{
					weaponNow = 1;
				}
				if (GUI.Button(new Rect(110, 140, 100, 20), "Crossbow"))
				{
					weaponNow = 2;
				}
				if (GUI.Button(new Rect(110, 170, 100, 20), "Flamethrower"))
				{
					weaponNow = 3;
				}
				if (GUI.Button(new Rect(110, 200, 100, 20), "Katana"))
				{
					weaponNow = 4;
				}
				if (GUI.Button(new Rect(110, 230, 100, 20), "Pistol"))
				{
					weaponNow = 5;
				}
				if (GUI.Button(new Rect(110, 260, 100, 20), "Tommy Gun"))
				{
					weaponNow = 6;
				}
				if (weapon1)
				{
					GUI.Box(new Rect(220, 110, 270, 160), weapon1desc);
					// Unlike the other pages, this Buy charges nothing and writes no weapon slot.
					if (GUI.Button(new Rect(320, 280, 80, 20), "Buy") && haveWeapon1 == 0)
					{
						haveWeapon1 = 1;
					}
				}
				if (weapon2)
				{
					GUI.Box(new Rect(220, 110, 270, 160), weapon2desc);
					// With 450 cash this purchase leaves 50; the chained assignment writes the
					// reduced value into the local copy and into playerManager in one step.
					if (GUI.Button(new Rect(320, 280, 80, 20), "Buy") && haveWeapon2 == 0 && cash >= 400)
					{
						player.GetComponent<playerManager>().cash = cash -= 400;
						haveWeapon2 = 1;
						int slot = 0;
						// Looks for the first empty slot from index 1 up, skipping slot 0.
						while (slot < playerWeaponScript.weaponsList.Length)
						{
							if (slot > 0 && playerWeaponScript.weaponsList[slot] == 0)
							{
								// The code written is not always the page number: pages 2 and 3
								// write 2 and 3, but page 4 writes 1, page 5 writes 4 and page 6
								// writes 5.
								playerWeaponScript.weaponsList[slot] = 2;
								// Returning ends this OnGUI pass at once, so the buttons after
								// this one are not drawn in the same pass.
								return;
							}
							slot++;
						}
					}
					// Ammo can be bought whether or not the crossbow is owned; only a cash of at
					// least 50 is checked.
					if (GUI.Button(new Rect(410, 280, 80, 20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon2ammo++;
						// One ammo purchase adds ten clips to the crossbow reserve, for example 50
						// arrows for a 5-arrow clip, while the flamethrower, pistol and tommy gun
						// pages each add one clip.
						crossBowScript.totalAmmo += crossBowScript.ammoPerClip * 10;
					}
				}
				if (weapon3)
				{
					GUI.Box(new Rect(220, 110, 270, 160), weapon3desc);
					if (GUI.Button(new Rect(320, 280, 80, 20), "Buy") && haveWeapon3 == 0 && cash >= 500)
					{
						player.GetComponent<playerManager>().cash = cash -= 500;
						haveWeapon3 = 1;
						int slot = 0;
						while (slot < playerWeaponScript.weaponsList.Length)
						{
							if (slot > 0 && playerWeaponScript.weaponsList[slot] == 0)
							{
								playerWeaponScript.weaponsList[slot] = 3;
								return;
							}
							slot++;
						}
					}
					if (GUI.Button(new Rect(410, 280, 80, 20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon3ammo++;
						flamerScript.totalAmmo += flamerScript.ammoPerClip;
					}
				}
				if (weapon4)
				{
					GUI.Box(new Rect(220, 110, 270, 160), weapon4desc);
					if (GUI.Button(new Rect(320, 280, 80, 20), "Buy") && haveWeapon4 == 0 && cash >= 40)
					{
						// The katana costs 40, and its page has no Ammo button.
						player.GetComponent<playerManager>().cash = cash -= 40;
						haveWeapon4 = 1;
						int slot = 0;
						while (slot < playerWeaponScript.weaponsList.Length)
						{
							if (slot > 0 && playerWeaponScript.weaponsList[slot] == 0)
							{
								playerWeaponScript.weaponsList[slot] = 1;
								return;
							}
							slot++;
						}
					}
				}
				if (weapon5)
				{
					GUI.Box(new Rect(220, 110, 270, 160), weapon5desc);
					if (GUI.Button(new Rect(320, 280, 80, 20), "Buy") && haveWeapon5 == 0 && cash >= 100)
					{
						player.GetComponent<playerManager>().cash = cash -= 100;
						haveWeapon5 = 1;
						int slot = 0;
						while (slot < playerWeaponScript.weaponsList.Length)
						{
							if (slot > 0 && playerWeaponScript.weaponsList[slot] == 0)
							{
								playerWeaponScript.weaponsList[slot] = 4;
								return;
							}
							slot++;
						}
					}
					if (GUI.Button(new Rect(410, 280, 80, 20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon5ammo++;
						pistolScript.totalAmmo += pistolScript.ammoPerClip;
					}
				}
				if (weapon6)
				{
					GUI.Box(new Rect(220, 110, 270, 160), weapon6desc);
					if (GUI.Button(new Rect(320, 280, 80, 20), "Buy") && haveWeapon6 == 0 && cash >= 200)
					{
						player.GetComponent<playerManager>().cash = cash -= 200;
						haveWeapon6 = 1;
						int slot = 0;
						while (slot < playerWeaponScript.weaponsList.Length)
						{
							print(playerWeaponScript.weaponsList[slot]);
							if (slot > 0 && playerWeaponScript.weaponsList[slot] == 0)
							{
								playerWeaponScript.weaponsList[slot] = 5;
								return;
							}
							slot++;
						}
					}
					if (GUI.Button(new Rect(410, 280, 80, 20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon6ammo++;
						tommyGunScript.totalAmmo += tommyGunScript.ammoPerClip;
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
