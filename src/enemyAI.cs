/*
 * Drives one zombie: each frame Update walks it forward, turns it toward the object tagged Player
 * and hits that player when it is close and the cooldown has passed. Hits arrive through
 * ApplyDamage, which lowers health and, once health reaches zero, starts the Die coroutine.
 * KillType sets howWeDie beforehand so Die can pick a kind of death. Die chooses between a gore
 * burst, a bat beheading that leaves the zombie walking, a bow death, or dropping the head and
 * calling FallApart half a second later. Every death branch adds to the player's playerManager
 * score, and movement and attacks skip while gameManager reports a pause.
 */
using UnityEngine;
using System.Collections;

public class enemyAI : MonoBehaviour 
{
	
	private GameObject player;
	private GameObject spawnManagerObject;
	private object spawnMangerScript;
	public int health = 100;
	public float speed;
	public float attackRange = 1;
	public int maxDamage = 10;
	/// <summary>
	/// Attack cooldown in seconds; lastHit starts at -10, so the first attack is allowed from the
	/// start of play.
	/// </summary>
	private float hitTime = 3;
	private float lastHit = -10;
	private int damage = 1;
	public GameObject head;
	public GameObject gore;
	public ParticleEmitter bloodSpurt;
	public GameObject goreSound1;
	private CharacterController controller;
	private float playerDistance;
	/// <summary>
	/// Weapon name set by KillType; Die compares it with "Bat" and "Bow" and sets it to "none"
	/// after those deaths.
	/// </summary>
	private string howWeDie;
	// Set while a death runs or after it, so that later hits do not start it again.
	private bool dying;
	public GameObject[] zombieSounds = new GameObject[10]; 
	private GameObject cam;
	public GameObject[] deathSounds = new GameObject[10];

		
	public void  Start (){
		controller = GetComponent<CharacterController>();
		controller.detectCollisions = true;
		controller.stepOffset = 0.1f;
 	
		player = GameObject.FindWithTag("Player");
		cam = GameObject.FindWithTag("MainCamera");
		
		spawnManagerObject = GameObject.Find("spawnPoints");
		spawnMangerScript  = (spawnManagerObject.GetComponent(typeof(spawnManager)) );
	}


	public void  MoveForward (){
		if(GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false)
		{
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			controller.SimpleMove(forward * speed);
		}
	}

	public void  Attack (){
		// A hit needs attackRange and Time.time past lastHit + hitTime, e.g. lastHit 4 allows the
		// next hit after 7 seconds.
		if(playerDistance <= attackRange && !(Time.time <= hitTime + lastHit))
		{
			if(GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false)
			{
				// Int Random.Range excludes its upper bound, so maxDamage 10 gives damage from 5
				// to 9.
				damage = Random.Range(5, maxDamage);
				player.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				lastHit = Time.time;
			}
		}
	}

	public void  FindPlayer (){
		playerDistance = Vector3.Distance(transform.position, player.transform.position);
		
		// Points from the zombie to the player, so the rotation below faces the player, and
		// MoveForward then walks that way.
		Vector3 direction = (transform.position - player.transform.position).normalized * -1;
		Quaternion lookRotation = Quaternion.LookRotation(direction);
		// Slerp clamps its factor to 1, so 200 turns the zombie fully to the player on every
		// frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, 200);
	}
	public void  KillType ( string killType  ){
		howWeDie = killType;
	}	


	public void  ApplyDamage ( float damage  ){
		// The float result is truncated to int, e.g. 100 - 12.7 leaves 87.
		health = (int)(health - damage);

		Object.Instantiate(zombieSounds[0], transform.position, transform.rotation);
		//      Death
		if(health <= 0 && !dying)
		{
			dying = true;
			StartCoroutine(Die());
			Object.Instantiate(zombieSounds[1], transform.position, transform.rotation);
			// Values run from 1 to 17, so the extra sound plays on about one death in 17; its
			// index from 0 to 9 fits the ten-slot deathSounds array.
			int rngPower = Random.Range(1, 18);


			if(rngPower >= 17)
			{
				int powerUpSound = Random.Range(0, 10);
				Object.Instantiate(deathSounds[powerUpSound], player.transform.position, player.transform.rotation);
			}
		}
		
		// Plays on every hit while the last KillType was Bat, whether the hit kills or not.
		if(howWeDie == "Bat")
			Object.Instantiate(zombieSounds[2], transform.position, transform.rotation);
		
	}
	

	public IEnumerator  Die (){
		// Values run from 1 to 7, so one death in seven takes the gore branch, which destroys the
		// whole object and skips every other branch.
		int chance = Random.Range(1, 8);
		if(chance == 1)
		{
			Object.Instantiate(gore, transform.position, gore.transform.rotation);
			player.GetComponent<playerManager>().kills = player.GetComponent<playerManager>().kills + 1;
			player.SendMessage("AddKill");
			player.GetComponent<playerManager>().score = player.GetComponent<playerManager>().score + 20;
			
			Object.Instantiate(goreSound1, transform.position, transform.rotation);
			Object.Destroy(gameObject);
			yield break;
		}
		
		// The parent check keeps this branch to zombies that still have their head.
		if(howWeDie == "Bat" && head.transform.parent != null)
		{
			Object.Instantiate(zombieSounds[2], transform.position, transform.rotation);
			player.GetComponent<playerManager>().score = player.GetComponent<playerManager>().score + 5;
			// Combo slots fill in order: the first empty one of combo1 and combo2 gets the weapon
			// code, 1 for the bat and 3 for the bow below. If both are set, neither changes before
			// UpdateCombo.
			if(player.GetComponent<playerManager>().combo1 == 0)
				player.GetComponent<playerManager>().combo1 = 1;
			else if(player.GetComponent<playerManager>().combo1 != 0 && player.GetComponent<playerManager>().combo2 == 0)
				player.GetComponent<playerManager>().combo2 = 1;
			
			player.GetComponent<playerManager>().UpdateCombo();
			bloodSpurt.emit = true;
			
			head.transform.parent = null;
			
			Rigidbody headRigidBody = null;
			headRigidBody  = (Rigidbody)head.AddComponent("Rigidbody") ;
			
			BoxCollider headCollider = null;
			headCollider  = (BoxCollider)head.AddComponent("BoxCollider") ;
			
			// Pushes the freed head along world forward, not along the zombie's facing.
			head.rigidbody.AddForce(Vector3.forward * 800);
			
			head.GetComponent<autoDestruct>().enabled = true;
			
			// The zombie keeps walking headless, slower and with lower damage, until a later hit
			// kills it; with the head off, that hit does not repeat the bat branch.
			speed = 2;
			maxDamage = 3;
			howWeDie = "none";
			dying = false;
			yield break;
		}
		
		if(howWeDie == "Bow")
		{
			if(player.GetComponent<playerManager>().combo1 == 0)
				player.GetComponent<playerManager>().combo1 = 3;
			else if(player.GetComponent<playerManager>().combo1 != 0 && player.GetComponent<playerManager>().combo2 == 0)
				player.GetComponent<playerManager>().combo2 = 3;
				
			player.GetComponent<playerManager>().score = player.GetComponent<playerManager>().score + 10;
			player.GetComponent<playerManager>().UpdateCombo();
	
			BoxCollider boxColl2 = null;
			boxColl2  = (BoxCollider)gameObject.AddComponent("BoxCollider") ;

			bloodSpurt.emit = true;
			bloodSpurt.GetComponent<autoDestruct>().enabled = true;
			
			AddKill();
			howWeDie = "none";
			// Disabling the script stops Update, so the body stays in the scene but no longer
			// moves, turns or attacks.
			enabled = false;
			yield break;
		}
		
	
		// Default death: the head drops first, and the rest of the body breaks apart after the
		// half-second wait.
		head.transform.parent = null;
		
		Rigidbody physic = null;
		physic  = (Rigidbody)head.AddComponent("Rigidbody") ;
		
		BoxCollider boxColl = null;
		boxColl  = (BoxCollider)head.AddComponent("BoxCollider") ;
		
		head.GetComponent<autoDestruct>().enabled = true;
		
		yield  return new WaitForSeconds (0.5f);
		FallApart();
	}
		
	
	public void  FallApart (){
		// Each direct child gets physics and its autoDestruct enabled before DetachChildren frees
		// it.
		foreach(  Transform childObject  in  transform){
			childObject.gameObject. AddComponent("Rigidbody") ;
			
			BoxCollider physic2 = null;
			physic2  = (BoxCollider)childObject.gameObject. AddComponent("BoxCollider") ;
			
			childObject.GetComponent<autoDestruct>().enabled = true;
		}

		player.GetComponent<playerManager>().score = player.GetComponent<playerManager>().score + 20;
		AddKill();
		// The parts then keep the positions physics gives them instead of following the zombie's
		// transform.
		transform.DetachChildren();
		enabled = false;
	}
	
		

	/// <summary>
	/// Does the same kill count that the gore branch does inline: a message to the player plus one
	/// on its kills counter.
	/// </summary>
	public void  AddKill (){
		player.SendMessage("AddKill");
		player.GetComponent<playerManager>().kills = player.GetComponent<playerManager>().kills + 1;
	}


	/// <summary>
	/// Order per frame: move along last frame's facing, then turn and measure the distance, then
	/// attack using that new distance.
	/// </summary>
	public void  Update (){
		MoveForward();
		FindPlayer();
		Attack();
	}
	public void  Main (){}
}
