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

	private object playerWeaponScript;

	public Transform playerGame;

	public bool inRange;

	public bool shopOn;

	public int weaponNow;

	public int cash;

	public bool weapon1;

	public string weapon1desc;

	public string weapon1stats;

	/// <summary>
	/// The bat starts owned, so its Buy button never fires.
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

	private object pistolScript;

	public GameObject crossBowObject;

	private object crossBowScript;

	public GameObject flamerObject;

	private object flamerScript;

	public GameObject tommyGunObject;

	private object tommyGunScript;

	public shopWeapon()
	{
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
		playerWeaponHolder = GameObject.FindWithTag("MainCamera");
		playerWeaponScript = (playerWeapon)RuntimeServices.Coerce(playerWeaponHolder.GetComponent(typeof(playerWeapon)), typeof(playerWeapon));
		pistolScript = (pistol)RuntimeServices.Coerce(pistolObject.GetComponent(typeof(pistol)), typeof(pistol));
		crossBowScript = (crossBow)RuntimeServices.Coerce(crossBowObject.GetComponent(typeof(crossBow)), typeof(crossBow));
		flamerScript = (flameThrower)RuntimeServices.Coerce(flamerObject.GetComponent(typeof(flameThrower)), typeof(flameThrower));
		tommyGunScript = (tommyGun)RuntimeServices.Coerce(tommyGunObject.GetComponent(typeof(tommyGun)), typeof(tommyGun));
		// What a past game bought went with its weapon list; this level's list starts empty.
		haveWeapon2 = haveWeapon3 = haveWeapon4 = haveWeapon5 = haveWeapon6 = 0;
	}

	public virtual void Update()
	{
		bool flag = true;
		// Cash is copied from playerManager every frame; OnGUI writes each deduction back to it.
		cash = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(((playerManager)RuntimeServices.Coerce(player.GetComponent(typeof(playerManager)), typeof(playerManager))), "cash"));
		// Being within 3 units sets inRange; moving away clears it.
		if (!(Vector3.Distance(playerGame.position, transform.position) >= 3))
		{
			inRange = true;
		}
		else if (!(Vector3.Distance(playerGame.position, transform.position) <= 3))
		{
			inRange = false;
			shopOn = false;
			GameObject.Find("gameManager").SendMessage("ResumeGame");
			Screen.lockCursor = true;
		}
		// E opens the shop, pauses the game and frees the cursor for clicking buttons.
		if (Input.GetKeyDown("e") && RuntimeServices.EqualityOperator(inRange, flag))
		{
			shopOn = true;
			GameObject.Find("gameManager").SendMessage("PauseGame");
			Screen.lockCursor = false;
		}
		// Turns the selected index into six flags, of which only the selected one is set.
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
		bool flag = true;
		checked
		{
			// The IMGUI panel is redrawn each GUI event while the shop is open; the buttons only
			// set the selection index.
			if (RuntimeServices.EqualityOperator(shopOn, flag))
			{
				GUI.Box(new Rect((float)100, (float)100, (float)400, (float)210), " ");
				if (GUI.Button(new Rect((float)110, (float)110, (float)100, (float)20), "Bat"))
				{
					weaponNow = 1;
				}
				if (GUI.Button(new Rect((float)110, (float)140, (float)100, (float)20), "Crossbow"))
				{
					weaponNow = 2;
				}
				if (GUI.Button(new Rect((float)110, (float)170, (float)100, (float)20), "Flamethrower"))
				{
					weaponNow = 3;
				}
				if (GUI.Button(new Rect((float)110, (float)200, (float)100, (float)20), "Katana"))
				{
					weaponNow = 4;
				}
				if (GUI.Button(new Rect((float)110, (float)230, (float)100, (float)20), "Pistol"))
				{
					weaponNow = 5;
				}
				if (GUI.Button(new Rect((float)110, (float)260, (float)100, (float)20), "Tommy Gun"))
				{
					weaponNow = 6;
				}
				if (RuntimeServices.EqualityOperator(weapon1, flag))
				{
					GUI.Box(new Rect((float)220, (float)110, (float)270, (float)160), string.Empty + weapon1desc);
					if (GUI.Button(new Rect((float)320, (float)280, (float)80, (float)20), "Buy") && RuntimeServices.EqualityOperator(haveWeapon1, 0))
					{
						haveWeapon1 = 1;
					}
				}
				if (RuntimeServices.EqualityOperator(weapon2, flag))
				{
					GUI.Box(new Rect((float)220, (float)110, (float)270, (float)160), string.Empty + weapon2desc);
					if (GUI.Button(new Rect((float)320, (float)280, (float)80, (float)20), "Buy") && RuntimeServices.EqualityOperator(haveWeapon2, 0) && cash >= 400)
					{
						player.GetComponent<playerManager>().cash = cash -= 400;
						haveWeapon2 = 1;
						int num = 0;
						// Looks for the first empty slot from index 1 up, skipping slot 0.
						while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(playerWeaponScript, "weaponsList"), "length"))))
						{
							if (num > 0 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(playerWeaponScript, "weaponsList", new object[] { num }), 0))
							{
								// Stores 2 as the crossbow entry in the player's weapon list.
								RuntimeServices.SetSlice(playerWeaponScript, "weaponsList", new object[] { num, 2 });
								// Returning ends this OnGUI pass early, so the remaining controls
								// are not drawn in this event.
								return;
							}
							num++;
						}
					}
					if (GUI.Button(new Rect((float)410, (float)280, (float)80, (float)20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon2ammo++;
						// One purchase adds ten clips, e.g. 30 rounds with ammoPerClip 3.
						RuntimeServices.SetProperty(crossBowScript, "totalAmmo", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(crossBowScript, "totalAmmo"), RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(crossBowScript, "ammoPerClip"), 10)));
					}
				}
				if (RuntimeServices.EqualityOperator(weapon3, flag))
				{
					GUI.Box(new Rect((float)220, (float)110, (float)270, (float)160), string.Empty + weapon3desc);
					if (GUI.Button(new Rect((float)320, (float)280, (float)80, (float)20), "Buy") && RuntimeServices.EqualityOperator(haveWeapon3, 0) && cash >= 500)
					{
						player.GetComponent<playerManager>().cash = cash -= 500;
						haveWeapon3 = 1;
						int num2 = 0;
						while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(playerWeaponScript, "weaponsList"), "length"))))
						{
							if (num2 > 0 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(playerWeaponScript, "weaponsList", new object[] { num2 }), 0))
							{
								// Stores 3 as the flamethrower entry.
								RuntimeServices.SetSlice(playerWeaponScript, "weaponsList", new object[] { num2, 3 });
								return;
							}
							num2++;
						}
					}
					if (GUI.Button(new Rect((float)410, (float)280, (float)80, (float)20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon3ammo++;
						// One purchase adds a single tank of ammoPerClip units to the reserve.
						RuntimeServices.SetProperty(flamerScript, "totalAmmo", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(flamerScript, "totalAmmo"), UnityRuntimeServices.GetProperty(flamerScript, "ammoPerClip")));
					}
				}
				if (RuntimeServices.EqualityOperator(weapon4, flag))
				{
					GUI.Box(new Rect((float)220, (float)110, (float)270, (float)160), string.Empty + weapon4desc);
					if (GUI.Button(new Rect((float)320, (float)280, (float)80, (float)20), "Buy") && RuntimeServices.EqualityOperator(haveWeapon4, 0) && cash >= 40)
					{
						player.GetComponent<playerManager>().cash = cash -= 40;
						haveWeapon4 = 1;
						int num3 = 0;
						while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num3, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(playerWeaponScript, "weaponsList"), "length"))))
						{
							if (num3 > 0 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(playerWeaponScript, "weaponsList", new object[] { num3 }), 0))
							{
								// The katana stores 1 in the list, not its shop index of 4.
								RuntimeServices.SetSlice(playerWeaponScript, "weaponsList", new object[] { num3, 1 });
								return;
							}
							num3++;
						}
					}
				}
				if (RuntimeServices.EqualityOperator(weapon5, flag))
				{
					GUI.Box(new Rect((float)220, (float)110, (float)270, (float)160), string.Empty + weapon5desc);
					if (GUI.Button(new Rect((float)320, (float)280, (float)80, (float)20), "Buy") && RuntimeServices.EqualityOperator(haveWeapon5, 0) && cash >= 100)
					{
						player.GetComponent<playerManager>().cash = cash -= 100;
						haveWeapon5 = 1;
						int num4 = 0;
						while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num4, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(playerWeaponScript, "weaponsList"), "length"))))
						{
							if (num4 > 0 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(playerWeaponScript, "weaponsList", new object[] { num4 }), 0))
							{
								// The pistol stores 4 in the list, not its shop index of 5.
								RuntimeServices.SetSlice(playerWeaponScript, "weaponsList", new object[] { num4, 4 });
								return;
							}
							num4++;
						}
					}
					if (GUI.Button(new Rect((float)410, (float)280, (float)80, (float)20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon5ammo++;
						RuntimeServices.SetProperty(pistolScript, "totalAmmo", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(pistolScript, "totalAmmo"), UnityRuntimeServices.GetProperty(pistolScript, "ammoPerClip")));
					}
				}
				if (RuntimeServices.EqualityOperator(weapon6, flag))
				{
					GUI.Box(new Rect((float)220, (float)110, (float)270, (float)160), string.Empty + weapon6desc);
					if (GUI.Button(new Rect((float)320, (float)280, (float)80, (float)20), "Buy") && RuntimeServices.EqualityOperator(haveWeapon6, 0) && cash >= 200)
					{
						player.GetComponent<playerManager>().cash = cash -= 200;
						haveWeapon6 = 1;
						int num5 = 0;
						while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num5, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(playerWeaponScript, "weaponsList"), "length"))))
						{
							print(RuntimeServices.GetSlice(playerWeaponScript, "weaponsList", new object[] { num5 }));
							if (num5 > 0 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(playerWeaponScript, "weaponsList", new object[] { num5 }), 0))
							{
								// The tommy gun stores 5 in the list.
								RuntimeServices.SetSlice(playerWeaponScript, "weaponsList", new object[] { num5, 5 });
								return;
							}
							num5++;
						}
					}
					if (GUI.Button(new Rect((float)410, (float)280, (float)80, (float)20), "Ammo") && cash >= 50)
					{
						player.GetComponent<playerManager>().cash = cash -= 50;
						haveWeapon6ammo++;
						// Each purchase adds one clip to the reserve.
						RuntimeServices.SetProperty(tommyGunScript, "totalAmmo", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(tommyGunScript, "totalAmmo"), UnityRuntimeServices.GetProperty(tommyGunScript, "ammoPerClip")));
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
