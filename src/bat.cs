/*
 * Drives a melee swing. Fire does nothing while the game manager reports a pause. Otherwise it
 * plays the Swing animation at a random speed and sends the kill type and a random damage to the
 * object held in targetedObject by the camera's melea component. That component is reached through
 * runtime lookup because it is stored as object. Each frame the collider on bx is kept from
 * colliding with the player.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bat : MonoBehaviour
{
	public int maxDamage;

	private float damage;

	public string killType;

	private GameObject player;

	public GameObject bx;

	public GameObject animHolder;

	public GameObject cam;

	public object playerMeleaScript;

	private float swingSpeed;

	public bat()
	{
		maxDamage = 25;
	}

	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player");
		animHolder.animation["Swing"].wrapMode = WrapMode.Once;
		cam = GameObject.Find("Main Camera");
		playerMeleaScript = cam.GetComponent<melea>();
	}

	public virtual void Update()
	{
		if (bx.collider != null)
		{
			Physics.IgnoreCollision(player.collider, bx.collider);
		}
	}

	public virtual void Fire()
	{
		if (GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false)
		{
			// Integer Range(2, 4) gives a swing speed of 2 or 3.
			swingSpeed = UnityEngine.Random.Range(2, 4);
			animHolder.animation["Swing"].speed = swingSpeed;
			animHolder.animation.Play("Swing");
			// Integer Range(5, maxDamage) gives 5 to maxDamage - 1, so 5 to 24 with the default
			// 25.
			damage = UnityEngine.Random.Range(5, maxDamage);
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(playerMeleaScript, "targetedObject"), "SendMessage", new object[3] { "KillType", killType, SendMessageOptions.DontRequireReceiver }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(playerMeleaScript, "targetedObject"), "SendMessage", new object[3] { "ApplyDamage", damage, SendMessageOptions.DontRequireReceiver }, typeof(MonoBehaviour));
			print(UnityRuntimeServices.GetProperty(playerMeleaScript, "targetedObject"));
		}
	}

	public virtual void OnGUI()
	{
		checked
		{
			GUI.Label(new Rect(Screen.width - 100, Screen.height - 30, 100f, 20f), "Baseball Bat");
		}
	}

	public virtual void Main()
	{
	}
}
