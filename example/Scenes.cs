// The host's part: builds the game's scenes in code, with the names, tags and inspector values that
// the scripts look up, as Unity would load them. Art, sound and effects are blank placeholders.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// AddScene keys by ToString, so Load(0) and the command "scene 0" reach the same builder;
		// scene 3 and ShopScene build nothing, so loading them leaves an empty scene.
		Engine.AddScene(0, MainMenu);
		Engine.AddScene(1, Level);
		Engine.AddScene(2, Credits);
		Engine.AddScene(3, () => { });
		Engine.AddScene("ShopScene", () => { });
		Engine.AddScene("Cannon", Cannon);
	}

	static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		var gameObject = new GameObject(name) { tag = tag };
		// The parent is set before localPosition, so the position is taken in the parent's space;
		// with no parent it is the world position.
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.localPosition = position;
		return gameObject;
	}

	/// <summary>
	/// A placeholder taken out of the scene with Engine.Prefab, so it never runs, is never found
	/// and never collides, while Object.Instantiate can still copy it.
	/// </summary>
	static GameObject Blank(string name) { return Engine.Prefab(new GameObject(name)); }

	static Texture2D Art(string name) { return new Texture2D(32, 32) { name = name }; }

	static T Body<T>(GameObject gameObject, float radius, bool isTrigger, float height = 0) where T : Collider
	{
		var body = gameObject.AddComponent<T>();
		body.radius = radius;
		body.isTrigger = isTrigger;
		// height lifts the collider's center above the object's origin, so the player's and the
		// zombie's colliders sit 1 unit up.
		body.center = new Vector3(0, height, 0);
		return body;
	}

	// Receives the web page's platform calls.
	static void Listener() { new GameObject("drListener").AddComponent<drListener>(); }

	static void MainMenu()
	{
		Listener();
		var menu = new GameObject("mainMenue").AddComponent<mainMenue>();
		menu.menueSkin = new GUISkin();
		menu.background = Art("menu background");
	}

	static void Credits()
	{
		var credits = new GameObject("creditsPage").AddComponent<creditsPage>();
		credits.menueSkin = new GUISkin();
		credits.background = Art("credits background");
	}

	public static void Level()
	{
		Listener();
		new GameObject("gameManager").AddComponent<gameManager>();
		var shop = Make("shop", new Vector3(-6, 0, 0)).AddComponent<shopWeapon>();
		var player = Make("Player", Vector3.zero, null, "Player");
		Body<CharacterController>(player, 0.5f, false, 1);
		// The player starts with 100 cash, and playerManager adds 10 for each kill.
		player.AddComponent<playerManager>().cash = 100;
		// The camera is a child of the player, 2 units up, and every weapon below is a child of
		// the camera, so they all move with the player.
		var cam = Make("Main Camera", new Vector3(0, 2, 0), player, "MainCamera");
		cam.AddComponent<Camera>();
		var shoot = cam.AddComponent<Player_Shoot>();
		// Every slot of the array that Player_Shoot creates is filled with a placeholder, whatever
		// its length.
		for (int i = 0; i < shoot.bloodSpurts.Length; i++)
			shoot.bloodSpurts[i] = Blank("blood spurt");
		cam.AddComponent<melea>();
		var hand = cam.AddComponent<playerWeapon>();
		cam.AddComponent<headBob>();
		cam.AddComponent<crossHair>().crosshairTexture = Art("crosshair");
		cam.AddComponent<lockCursor>();

		var batHolder = Make("bat", new Vector3(0.4f, -0.3f, 0.5f), cam);
		batHolder.AddComponent<Animation>();
		var swing = batHolder.AddComponent<bat>();
		swing.killType = "Bat";
		swing.animHolder = batHolder;
		// The bat's hitting box sits half a unit ahead of its holder as a trigger and carries its
		// own batMesh with the same kill type.
		swing.bx = Make("bat box", new Vector3(0, 0, 0.5f), batHolder);
		Body<BoxCollider>(swing.bx, 0.3f, true);
		swing.bx.AddComponent<batMesh>().killType = "Bat";

		var katana = Make("katana", new Vector3(0.4f, -0.3f, 0.8f), cam);
		Body<BoxCollider>(katana, 0.3f, true);
		katana.AddComponent<batMesh>().killType = "Bat";

		// Turned about: its arrow flies along its local negative z.
		var bow = Make("crossbow", new Vector3(0.3f, -0.2f, 0.5f), cam);
		// As (x, y, z, w), the value (0, 1, 0, 0) is a half turn about y.
		bow.transform.localRotation = new Quaternion(0, 1, 0, 0);
		bow.AddComponent<Animation>();
		var crossbow = bow.AddComponent<crossBow>();
		crossbow.fireRate = 25;
		// ammo and ammoPerClip get the same value, so the clip starts full with one shot and 10
		// more in totalAmmo.
		crossbow.ammo = crossbow.ammoPerClip = 1;
		crossbow.totalAmmo = 10;
		crossbow.damage = 100;
		crossbow.arrowDisplay = Make("arrow display", Vector3.zero, bow);
		crossbow.shootSound = Blank("crossbow sound");
		crossbow.arrow = new GameObject("arrow");
		crossbow.arrow.AddComponent<Rigidbody>();
		Body<BoxCollider>(crossbow.arrow, 0.2f, true);
		crossbow.arrow.AddComponent<arrow>().killType = "Bow";
		// Prefab runs after the arrow's components are added and takes the template out of the
		// scene; only copies made with Instantiate join it.
		Engine.Prefab(crossbow.arrow);

		var flamer = Make("flamethrower", new Vector3(0.3f, -0.3f, 0.5f), cam);
		var thrower = flamer.AddComponent<flameThrower>();
		thrower.ammo = thrower.ammoPerClip = 100;
		thrower.totalAmmo = 300;
		thrower.fflame = Make("flame", new Vector3(0, 0, 0.5f), flamer);
		thrower.fflame.AddComponent<ParticleEmitter>();
		thrower.fflame.AddComponent<flameShot>().flame = Blank("fire");

		var gun = Make("pistol", new Vector3(0.3f, -0.2f, 0.5f), cam);
		gun.AddComponent<Animation>();
		var handgun = gun.AddComponent<pistol>();
		handgun.fireRate = 10;
		handgun.ammo = handgun.ammoPerClip = 8;
		handgun.totalAmmo = 32;
		handgun.damage = 25;
		handgun.sound = Blank("pistol sound");
		handgun.muzzleFlash = Make("pistol flash", new Vector3(0, 0, 0.3f), gun);

		var tommy = Make("tommy gun", new Vector3(0.3f, -0.3f, 0.5f), cam);
		tommy.AddComponent<Animation>();
		var automatic = tommy.AddComponent<tommyGun>();
		automatic.fireRate = 5;
		automatic.ammo = automatic.ammoPerClip = 30;
		automatic.totalAmmo = 90;
		automatic.damage = 15;
		automatic.sound = Blank("tommy gun sound");
		automatic.muzzleFlash = Make("tommy gun flash", new Vector3(0, 0, 0.4f), tommy);
		automatic.player = player;
		// The order must follow playerWeapon's weapon numbers, and TakeSlot calls
		// SetActiveRecursively on every entry, so none may be left null; at Start only the bat
		// stays active.
		hand.weapons = new[] { batHolder, katana, bow, flamer, gun, tommy };

		shop.player = player;
		shop.playerGame = player.transform;
		shop.pistolObject = gun;
		shop.crossBowObject = bow;
		shop.flamerObject = flamer;
		shop.tommyGunObject = tommy;
		shop.weapon1desc = "Baseball Bat: owned";
		shop.weapon2desc = "Crossbow: 400, ammo 50";
		shop.weapon3desc = "Flamethrower: 500, ammo 50";
		shop.weapon4desc = "Katana: 40";
		shop.weapon5desc = "Pistol: 100, ammo 50";
		shop.weapon6desc = "Tommy Gun: 200, ammo 50";

		var spawnPoints = Make("spawnPoints", Vector3.zero);
		var spawner = spawnPoints.AddComponent<spawnManager>();
		spawner.spawnWait = 6;
		// Both spawn points are children of spawnPoints, 20 units ahead and 6 to either side.
		spawner.spawnPoints = new[] { Make("spawn point 1", new Vector3(-6, 0, 20), spawnPoints), Make("spawn point 2", new Vector3(6, 0, 20), spawnPoints) };
		// The only zombie is the template that Zombie() returns, already out of the scene.
		spawner.zombies = new[] { Zombie() };

		var startSwitch = Make("start switch", new Vector3(4, 0, 0));
		Body<BoxCollider>(startSwitch, 1.5f, true);
		// The switch is a trigger 4 units to the right, and it gets the object that holds
		// spawnManager, not the script itself.
		startSwitch.AddComponent<startGameSwitch>().spawnManagerObject = spawnPoints;

		var turret = Make("turret", new Vector3(0, 0, 30)).AddComponent<TurretExp>();
		turret.explosion = Blank("explosion");
		turret.maxKills = 1;
		turret.go = true;

		// The wall is tagged Wall and its collider is solid, not a trigger.
		Body<BoxCollider>(Make("wall", new Vector3(10, 0, 0), null, "Wall"), 2, false, 1);
	}

	static GameObject Zombie()
	{
		// The zombie and its parts are built in the scene, then Prefab at the end takes the whole
		// tree out, so the template itself never runs.
		var zombie = Make("zombie", Vector3.zero, null, "Zombie");
		Body<CharacterController>(zombie, 1.2f, false, 1);
		var ai = zombie.AddComponent<enemyAI>();
		ai.speed = 3;
		ai.head = Part("head", 1.8f, zombie);
		Part("body", 1, zombie);
		ai.bloodSpurt = Part("blood", 1.5f, zombie).AddComponent<ParticleEmitter>();
		ai.gore = Blank("gore");
		ai.goreSound1 = Blank("gore sound");
		// The loop writes indexes 0 to 9, so enemyAI's two sound arrays need at least 10 slots.
		for (int i = 0; i < 10; i++)
		{
			ai.zombieSounds[i] = Blank("zombie sound");
			ai.deathSounds[i] = Blank("death sound");
		}
		return Engine.Prefab(zombie);
	}

	static GameObject Part(string name, float height, GameObject zombie)
	{
		var part = Make(name, new Vector3(0, height, 0), zombie);
		// Disabled, so the engine skips this autoDestruct's Start and Update until something
		// enables it.
		part.AddComponent<autoDestruct>().enabled = false;
		return part;
	}

	static void Cannon()
	{
		new GameObject("NonDestroyable").AddComponent<NameHolder>();
		new GameObject("LevelHolder");
		var baby = new GameObject("Baby");
		baby.AddComponent<Rigidbody>();
		var ball = baby.AddComponent<CannonBall>();
		ball.GUIskin = new GUISkin();
		ball.GUIskin2 = new GUISkin();
		ball.Background = Art("round over");
		// Baby is made a prefab, and only its copy at (0, 0, -8), named Baby(Clone), runs;
		// Instantiate carries the public fields, so the skins and the background reach the copy.
		Object.Instantiate(Engine.Prefab(baby), new Vector3(0, 0, -8), Quaternion.identity);
	}
}
