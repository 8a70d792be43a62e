using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and drives them through the engine stand-in's host calls.
static class Play
{
	public static void Load(object scene)
	{
		Scenes.Register();
		Engine.Reset();
		Random.seed = 0;
		Engine.Load(scene);
	}

	// The level without its own spawns and turret, so that a test places its zombies itself.
	public static void Quiet()
	{
		Load(1);
		Find("spawnPoints").GetComponent<spawnManager>().enabled = false;
		Find("turret").GetComponent<TurretExp>().enabled = false;
	}

	public static GameObject Find(string name) { return Engine.Objects.LastOrDefault(g => g.name == name); }

	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	public static void Tap(string key)
	{
		Engine.Press(key);
		Engine.Frame();
		Engine.Release(key);
		Engine.Frame();
	}

	public static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Engine.Frame();
	}

	public static enemyAI Zombie(float x, float z, float speed = 0)
	{
		var prefab = Find("spawnPoints").GetComponent<spawnManager>().zombies[0];
		var zombie = ((GameObject)Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity)).GetComponent<enemyAI>();
		zombie.speed = speed;
		return zombie;
	}

	// Puts the weapon number in slot 2 and takes it in hand.
	public static void Hold(int weapon)
	{
		Engine.Frame();
		Get<playerWeapon>("Main Camera").weaponsList[1] = weapon;
		Tap("2");
	}

	// Seeds the random numbers so that the next int draw in min..max satisfies the wish.
	public static void Seed(int min, int max, System.Func<int, bool> wish)
	{
		int seed = 0;
		while (true)
		{
			Random.seed = seed;
			if (wish(Random.Range(min, max)))
				break;
			seed++;
		}
		Random.seed = seed;
	}

	public static playerManager Player { get { return Get<playerManager>("Player"); } }
}
