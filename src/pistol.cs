/*
 * Handles a pistol's shots and ammunition. Fire checks the gameManager pause flag, the loaded
 * count and a cooldown counted in FixedUpdate steps, then fireOneShot has the camera's
 * Player_Shoot shoot and sends damage to whatever it targets. Reload moves rounds from the reserve
 * into the clip, and FixedUpdate hands rounds above eight back to the reserve one per step. OnGUI
 * shows loaded / reserve counts near the bottom-right corner.
 */
using UnityEngine;
using System.Collections;

public class pistol : MonoBehaviour {

	public int timeCounter;
	public int fireRate;
	public int ammo;
	public int totalAmmo;
	public int ammoPerClip;
	public int damage;
	public GameObject targetedObject;
	public GameObject cam;
	public object playerShootScript;
	public GameObject sound;
	public GameObject muzzleFlash;

	public void Start () {
		cam = GameObject.Find("Main Camera");
		playerShootScript = cam.GetComponent(typeof(Player_Shoot));
		muzzleFlash.SetActiveRecursively(false);
	}

	public void Fire () {
		if(GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false) {
			if (ammo == 0) {
				print("Player is out of ammunition");
			} else if (timeCounter >= fireRate) {
				timeCounter = 0;
			    fireOneShot();    
			}
		}
	}
	
	public void fireOneShot () {
		Player_Shoot shooter = (Player_Shoot)playerShootScript;
		shooter.Shoot();
		animation.Play("pistolShoot");
		StartCoroutine(MuzzleFlash());
		Instantiate(sound, transform.position, transform.rotation);
		if (shooter.targetedObject != null) {
			// DontRequireReceiver keeps the hit from raising an error when the target has no
			// ApplyDamage method.
			shooter.targetedObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
        ammo--;
	}

	public IEnumerator MuzzleFlash() {
		muzzleFlash.SetActiveRecursively(true);
		yield return new WaitForSeconds(0.1f);
		muzzleFlash.SetActiveRecursively(false);
	}

	public void Reload () {
		// Runs only with 7 or fewer loaded; with ammo 3, ammoPerClip 8 and totalAmmo 5, rounds is
		// 5, leaving ammo 8 and totalAmmo 0.
		if ((totalAmmo >= 1) && (ammo <= 7))
		{
			// A full clip, or the whole reserve when it holds fewer rounds.
			int rounds = Mathf.Min(ammoPerClip, totalAmmo);
			ammo = ammo + rounds;
			totalAmmo = totalAmmo - rounds;
		}
	}
	
	public void FixedUpdate () {
		 timeCounter++;
		 // Caps the loaded count at eight: ammo 3 plus a clip of 8 gives 11, and three steps each
		 // move one round back, ending at 8 loaded.
		 if (ammo > 8) {
		 	ammo = ammo - 1;
		 	totalAmmo += 1;
		 }
	}
	
	public void OnGUI () {
	if (gameObject.active)
	{
		GUI.Label (new Rect(Screen.width-70,Screen.height-50,100,50), ammo.ToString() + " / ");
		GUI.Label (new Rect(Screen.width-50,Screen.height-50,100,50), totalAmmo.ToString());
	}
	}
}
