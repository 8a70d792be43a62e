/*
 * Automatic weapon with the same ammo and cooldown logic as the pistol, but driven by its own
 * Update: holding Fire1 calls Fire2 each frame unless a reload is running, and the fireRate
 * cooldown in FixedUpdate steps limits the rate. A hit also fills the player's playerManager combo
 * slots and calls UpdateCombo. Reload is a coroutine that moves rounds at once and then holds the
 * realoading flag for one second. FixedUpdate returns rounds above ammoPerClip to the reserve.
 */
using UnityEngine;
using System.Collections;

public class tommyGun : MonoBehaviour {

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
	public GameObject player;
	
	/// <summary>
	/// True for the second after a reload starts; Update skips firing while it is set.
	/// </summary>
	private bool realoading;

	public void Start () {
		cam = GameObject.Find("Main Camera");
		playerShootScript = cam.GetComponent(typeof(Player_Shoot));
		muzzleFlash.SetActiveRecursively(false);
	}

	public void Fire2 () {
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
		animation.Play("tommyGunShoot");
		StartCoroutine(MuzzleFlash());
		Instantiate(sound, transform.position, transform.rotation);
		if (shooter.targetedObject != null) {
			shooter.targetedObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			// Fills the first empty combo slot with 6: combo1 if it is 0, else combo2 if that is
			// 0; when both are set neither changes, but UpdateCombo still runs.
			if (player.GetComponent<playerManager>().combo1 == 0){
			    player.GetComponent<playerManager>().combo1 = 6;
			}
			else if (player.GetComponent<playerManager>().combo1 != 0 &&
				player.GetComponent<playerManager>().combo2 == 0){
			    player.GetComponent<playerManager>().combo2 = 6;
			}
			player.GetComponent<playerManager>().UpdateCombo();
		}
        ammo--;
	}

	public IEnumerator MuzzleFlash() {
		muzzleFlash.SetActiveRecursively(true);
		yield return new WaitForSeconds(0.1f);
		muzzleFlash.SetActiveRecursively(false);
	}

	/// <summary>
	/// As an IEnumerator this does nothing unless started with StartCoroutine; rounds move before
	/// the wait, so only firing is delayed.
	/// </summary>
	public IEnumerator Reload () {
		if ((totalAmmo >= 1) && (ammo <= ammoPerClip))
		{
			animation.Play("tommyGunReload");
			// A clip, or what is left of the reserve when it holds less.
			int rounds = Mathf.Min(ammoPerClip, totalAmmo);
			ammo = ammo + rounds;
			totalAmmo = totalAmmo - rounds;
			realoading = true;
			yield return new WaitForSeconds(1f);
			realoading = false;
		}
	}
	
	public void Update () {
		// GetButton is true on every frame the button is held, so firing stays continuous while
		// the cooldown spaces out each shot.
		if(Input.GetButton("Fire1") && !realoading) {Fire2();}
	}

	public void FixedUpdate () {
		 timeCounter++;
		 if (ammo > ammoPerClip) {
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
