using UnityEngine;
using System.Collections;

/// <summary>
/// The weapon in hand: number keys pick an owned slot, Fire1 fires and R reloads it.
/// </summary>
public class playerWeapon : MonoBehaviour {

	// Weapon numbers by slot; slot 0 holds the bat (0), a later 0 is an empty slot.
	public int[] weaponsList = new int[6];
	// By weapon number: 0 bat, 1 katana, 2 crossbow, 3 flamethrower, 4 pistol, 5 tommy gun.
	public GameObject[] weapons = new GameObject[6];
	private int weaponNow;

	public void Start () {
		TakeSlot(0);
	}

	void TakeSlot (int slot) {
		weaponNow = weaponsList[slot];
		for (int i = 0; i < weapons.Length; i++) {
			weapons[i].SetActiveRecursively(i == weaponNow);
		}
	}

	public void Update () {
		for (int slot = 0; slot < weaponsList.Length; slot++) {
			if (Input.GetKeyDown((slot + 1).ToString()) && (slot == 0 || weaponsList[slot] != 0)) {
				TakeSlot(slot);
			}
		}
		// The tommy gun fires itself while Fire1 is held, and the flamethrower reads Fire1 itself.
		if (Input.GetButtonDown("Fire1")) {
			weapons[weaponNow].SendMessage("Fire", null, SendMessageOptions.DontRequireReceiver);
		}
		if (Input.GetKeyDown("r")) {
			weapons[weaponNow].SendMessage("Reload", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
