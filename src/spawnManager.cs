/*
 * Spawns a random zombie prefab at a random spawn point each time the spawn timer runs out,
 * shortening the wait as play goes on and skipping while gameManager is paused.
 */
using UnityEngine;
using System.Collections;


public class spawnManager : MonoBehaviour {
	
	public GameObject[] spawnPoints;
	public GameObject[] zombies;
	public GameObject player;
	public GameObject[] waveSounds = new GameObject[10];

		
	private float spawnDelay;
	public float spawnWait;
	
		
	public void  Start (){
		player = GameObject.FindWithTag("Player");
	}
	
	public IEnumerator  Spawn (){
		int rand1 = Random.Range(0, spawnPoints.Length);
		int rand2 = Random.Range(0, zombies.Length);
		
		Object.Instantiate(zombies[rand2], spawnPoints[rand1].transform.position, spawnPoints[rand1].transform.rotation);

		yield return new WaitForSeconds(spawnDelay);
	}
	
	public void  SpawnIncrease (){
		if(GameObject.Find("gameManager").GetComponent<gameManager>().gamePaused == false)
		{
			// spawnDelay holds the time of the next spawn and starts at 0, so the first unpaused
			// frame spawns a zombie.
			if (spawnDelay < Time.time)
			{
				spawnDelay = Time.time + spawnWait;
				
				// The wait shrinks by 0.5 per spawn while it is above 3, e.g. a start of 5 gives
				// gaps of 5, 4.5, 4, 3.5 and then 3 from then on.
				if(spawnWait > 3)
				{
					spawnWait -= 0.5f;
				}
				
				StartCoroutine(Spawn());
			}
		}
	}

	public void  Update (){
		SpawnIncrease();
	}
	public void  Main (){}
}
