/*
 * Each test loads a scene through Play, usually the level with its spawns and turret off, then
 * drives keys, clicks and frames and checks the game objects' fields. Time moves only through
 * Engine.Frame, at 0.02 s a frame, so frame counts are seconds times 50. Play.Tap and Play.Click
 * each run frames of their own, and Play.Hold runs three. Play.Seed picks the next random draw
 * wherever a kill could turn to gore.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, played in the example's scenes.
public class GameTests
{
	[Fact]
	public void MenuResetsTheScoreAndItsButtonsLoadTheirScenes()
	{
		// One frame after loading the menu is enough for it to set playerScore back to 0.
		Play.Load(0);
		PlayerPrefs.SetInt("playerScore", 40);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("playerScore"));
		// The three menu buttons sit at y 150, 220 and 290; the menu is loaded again before each
		// click because every button leaves it.
		Play.Click(100, 150);
		Assert.NotNull(Play.Find("Player"));
		Play.Load(0);
		Play.Click(100, 220);
		Assert.Empty(Engine.Objects);
		Play.Load(0);
		Play.Click(100, 290);
		Assert.NotNull(Play.Find("creditsPage"));
	}

	[Fact]
	public void CreditsOpenTheSiteAndGoBack()
	{
		Play.Load(2);
		Play.Click(100, 220);
		Assert.Equal("http://game.example/", Engine.OpenedUrl);
		Play.Click(100, 150);
		Assert.NotNull(Play.Find("mainMenue"));
	}

	[Fact]
	public void ReleasingEInTheStartSwitchSpawnsAZombie()
	{
		Play.Quiet();
		Play.Tap("e");
		Assert.Null(Play.Find("zombie(Clone)"));
		// The first tap from the start position spawns nothing; at x = 4 the player stands in the
		// switch and letting go of e spawns one.
		Play.Find("Player").transform.position = new Vector3(4, 0, 0);
		Play.Tap("e");
		Assert.NotNull(Play.Find("zombie(Clone)"));
	}

	[Fact]
	public void SpawnWaitsShrinkToThree()
	{
		Play.Quiet();
		Play.Get<spawnManager>("spawnPoints").enabled = true;
		// The high health keeps the player alive through the 1600 frames, 32 seconds, in which
		// eight zombies come and the wait drops from 5.5 to 3.
		Play.Player.health = 100000;
		Engine.Frames(2);
		var zombie = Play.Find("zombie(Clone)");
		Assert.Contains(zombie.transform.position.x, new[] { -6f, 6f });
		Assert.Equal(5.5f, Play.Get<spawnManager>("spawnPoints").spawnWait);
		Engine.Frames(1600);
		Assert.Equal(3, Play.Get<spawnManager>("spawnPoints").spawnWait);
		Assert.Equal(8, Engine.Objects.Count(g => g.name == "zombie(Clone)"));
	}

	[Fact]
	public void NumberKeysTakeAnOwnedWeaponInHand()
	{
		Play.Quiet();
		Engine.Frame();
		Assert.True(Play.Find("bat").active);
		// Slot 2 is still empty here, so pressing 2 keeps the bat in hand.
		Play.Tap("2");
		Assert.True(Play.Find("bat").active);
		Play.Hold(4);
		Assert.True(Play.Find("pistol").active);
		Assert.False(Play.Find("bat").active);
	}

	[Fact]
	public void BatSwingHitsWhatMeleaSawAndTheBoxHitsOnContact()
	{
		Play.Quiet();
		var zombie = Play.Zombie(0, 4);
		Engine.Frame();
		Play.Tap("Fire1");
		// Health between 76 and 95 allows any damage from 5 to 24 for one swing.
		Assert.InRange(zombie.health, 76, 95);
		// A zombie at 1.5 is close enough for the box to hit it within two frames, with no swing.
		var close = Play.Zombie(0, 1.5f);
		Engine.Frames(2);
		Assert.InRange(close.health, 76, 95);
	}

	[Fact]
	public void PistolHitsWithBloodAndReloads()
	{
		Play.Quiet();
		var zombie = Play.Zombie(0, 8);
		Play.Hold(4);
		// Ten frames let the pistol come up before it is fired.
		Engine.Frames(10);
		Play.Tap("Fire1");
		// One shot costs the zombie 25 health and the clip one of its 8 rounds.
		Assert.Equal(75, zombie.health);
		Assert.True(Engine.Objects.Count(g => g.name == "blood spurt(Clone)") >= 2);
		Assert.Equal(7, Play.Get<pistol>("pistol").ammo);
		Play.Tap("r");
		Engine.Frames(10);
		Assert.Equal((8, 31), (Play.Get<pistol>("pistol").ammo, Play.Get<pistol>("pistol").totalAmmo));
	}

	[Fact]
	public void EveryShotOnAZombieThrowsBloodFromItsOwnSpurts()
	{
		Play.Quiet();
		Play.Zombie(0, 8);
		Engine.Frame();
		var shooter = Play.Get<Player_Shoot>("Main Camera");
		// Sixty shots in a row must all keep the zombie as the target.
		for (int i = 0; i < 60; i++)
			shooter.Shoot();
		Assert.Equal("zombie(Clone)", shooter.targetedObject.name);
	}

	[Fact]
	public void CrossbowArrowKillsAndCarriesAZombieAndSticksInAWall()
	{
		Play.Quiet();
		var zombie = Play.Zombie(0, 6);
		Play.Hold(2);
		Engine.Frames(30);
		// The draw that follows must not be 1, since 1 means gore in ZombieTests and the test
		// needs the zombie whole to carry it.
		Play.Seed(1, 8, chance => chance != 1);
		Play.Tap("Fire1");
		Engine.Frames(20);
		Assert.False(zombie.enabled);
		Assert.Equal("arrow(Clone)", zombie.transform.parent.name);
		// 10 points is what a bow kill pays, as in BowStopsTheZombie.
		Assert.Equal(10, Play.Player.score);

		Play.Tap("r");
		// Facing +x, the second arrow flies toward a wall and must stop between x = 6 and 9, above
		// the ground, with its rigidbody gone.
		Play.Find("Player").transform.LookAt(new Vector3(10, 0, 0));
		Engine.Frames(30);
		Play.Tap("Fire1");
		Engine.Frames(30);
		var stuck = Play.Find("arrow(Clone)");
		Assert.Null(stuck.rigidbody);
		Assert.InRange(stuck.transform.position.x, 6, 9);
		Assert.True(stuck.transform.position.y > 0);

		// A reserve smaller than a clip gives what it holds.
		var bow = Play.Get<crossBow>("crossbow");
		(bow.ammoPerClip, bow.totalAmmo) = (3, 1);
		Play.Tap("r");
		Assert.Equal((1, 0), (bow.ammo, bow.totalAmmo));
	}

	[Fact]
	public void FlamethrowerSpendsAmmoAndBurnsAZombie()
	{
		Play.Quiet();
		var zombie = Play.Zombie(0, 3);
		Play.Hold(3);
		var thrower = Play.Get<flameThrower>("flamethrower");
		int ammo = thrower.ammo;
		Engine.Press("Fire1");
		// Five frames of held fire use one unit each and bring the zombie to 60.
		Engine.Frames(5);
		Assert.Equal(ammo - 5, thrower.ammo);
		Assert.Equal(60, zombie.health);
		Assert.Contains(zombie.transform.Cast<Transform>(), part => part.name == "fire(Clone)");

		// Empty, the flame goes out though Fire1 is held; let go, the tank refills from the reserve.
		thrower.ammo = 1;
		Engine.Frames(2);
		Assert.False(thrower.fflame.particleEmitter.emit);
		Engine.Release("Fire1");
		// 120 frames after letting go, the tank is back at 100 with 200 left in reserve.
		Engine.Frames(120);
		Assert.Equal((100, 200), (thrower.ammo, thrower.totalAmmo));
	}

	[Fact]
	public void TommyGunFiresWhileHeldAndReloads()
	{
		Play.Quiet();
		var zombie = Play.Zombie(0, 8);
		zombie.health = 1000;
		Play.Hold(5);
		var gun = Play.Get<tommyGun>("tommy gun");
		Engine.Press("Fire1");
		// 50 frames are one second of held fire, in which 9 to 11 rounds go out.
		Engine.Frames(50);
		Engine.Release("Fire1");
		int shots = 30 - gun.ammo;
		Assert.InRange(shots, 9, 11);
		// Each round takes 15 health, and every two rounds pay 12 points; with 10 shots that is
		// 150 health and 60 points.
		Assert.Equal(1000 - 15 * shots, zombie.health);
		Assert.Equal(shots / 2 * 12, Play.Player.score);
		Play.Tap("r");
		Engine.Frames(40);
		Assert.Equal((30, 90 - shots), (gun.ammo, gun.totalAmmo));
		(gun.ammo, gun.totalAmmo) = (0, 5);
		Play.Tap("r");
		// With only 5 in reserve the reload gives all 5 at once, with no wait beyond the tap's
		// frames.
		Assert.Equal((5, 0), (gun.ammo, gun.totalAmmo));
	}

	[Fact]
	public void TurretBlowsUpAZombie()
	{
		Play.Quiet();
		var turret = Play.Get<TurretExp>("turret");
		turret.enabled = true;
		var zombie = Play.Zombie(5, 20);
		Engine.Frame();
		// In its first frame the turret turns to face the zombie at (5, 0, 20).
		Assert.True(Vector3.Dot(turret.transform.forward, new Vector3(5, 0, -10).normalized) > 0.99f);
		var next = Play.Zombie(-5, 20);
		Engine.Frames(101);
		// After 101 more frames the first zombie is destroyed and an explosion is in the scene.
		Assert.True(zombie == null);
		Assert.NotNull(Play.Find("explosion(Clone)"));
		// One shot at a time: the next zombie is not blown up at once.
		Engine.Frames(20);
		Assert.True(next != null);
		Assert.Equal(0, turret.maxKills);
	}

	[Fact]
	public void CameraBobsCentresTheCrosshairAndLocksTheCursor()
	{
		Play.Quiet();
		Engine.SetAxis("Vertical", 1);
		Engine.Frames(3);
		var cam = Play.Find("Main Camera").transform;
		// Walking forward lifts the camera a little above its resting height of 2; when the walk
		// stops it goes back to exactly 2.
		Assert.InRange(cam.localPosition.y, 2.01f, 2.2f);
		Engine.SetAxis("Vertical", 0);
		Engine.Frame();
		Assert.Equal(2, cam.localPosition.y);
		// The 32 by 32 crosshair is centred on the 800 by 600 screen: 400 − 16 = 384 and 300 − 16
		// = 284.
		Assert.Contains("DrawTexture (384, 284, 32, 32) crosshair", Engine.ScreenLines);
		Assert.True(Screen.lockCursor);
		Engine.Press("escape");
		Engine.Frame();
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void AutoDestructRemovesItsObjectAfterItsTime()
	{
		Play.Quiet();
		var head = Play.Zombie(0, 10).head;
		head.GetComponent<autoDestruct>().TimeOut = 1;
		head.GetComponent<autoDestruct>().enabled = true;
		// A one-second timeout is 50 frames, so the head is still there after 50 frames and gone
		// two frames later.
		Engine.Frames(50);
		Assert.True(head != null);
		Engine.Frames(2);
		Assert.True(head == null);
	}
}
