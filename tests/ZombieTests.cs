/*
 * Checks the zombie's walk toward the player, the time between its hits, and how each kill type
 * changes its body and the player's kills, score, cash and combo marks. Kill sets up a quiet level
 * with one zombie 10 m away and sends it a kill type. It seeds the random draw that decides gore,
 * then deals 100 damage. The last test sends a platform message in the menu and reads it back from
 * dimeRocker.
 */
using UnityEngine;
using Xunit;

// The zombie's walk, attack and deaths, and what they pay the player.
public class ZombieTests
{
	[Fact]
	public void WalksAtThePlayerAndHitsAtMostEveryThreeSeconds()
	{
		Play.Quiet();
		// The zombie starts 5 m from the player at the origin and walks at 3.
		var zombie = Play.Zombie(3, 4, 3);
		Engine.Frames(10);
		Vector3 position = zombie.transform.position;
		// Ten frames at 3 m/s are 0.2 s and 0.6 m, which leaves it about 4.4 m from the origin.
		Assert.InRange(position.magnitude, 4.4f, 4.6f);
		Assert.True(Vector3.Dot(zombie.transform.forward, (Vector3.zero - position).normalized) > 0.99f);
		for (int frames = 0; Play.Player.health == 100; frames++)
		{
			Assert.True(frames < 100);
			Engine.Frame();
		}
		Assert.InRange(Play.Player.health, 91, 95);
		int afterFirstHit = Play.Player.health;
		// 148 frames are 2.96 s after the first hit, still too soon for a second; four frames
		// later, past three seconds, one lands for 5 to 9.
		Engine.Frames(148);
		Assert.Equal(afterFirstHit, Play.Player.health);
		Engine.Frames(4);
		Assert.InRange(Play.Player.health, afterFirstHit - 9, afterFirstHit - 5);

		// The shop pauses the game: the zombie stands still and hits no more.
		int paused = Play.Player.health;
		// Stepping into the shop's range and tapping e opens the shop, which pauses the game.
		Play.Find("Player").transform.position = new Vector3(-5, 0, 0);
		Play.Tap("e");
		position = zombie.transform.position;
		Engine.Frames(200);
		Assert.Equal(position.x, zombie.transform.position.x);
		Assert.Equal(paused, Play.Player.health);
	}

	static enemyAI Kill(string killType, bool gore)
	{
		Play.Quiet();
		var zombie = Play.Zombie(0, 10);
		Engine.Frame();
		zombie.gameObject.SendMessage("KillType", killType);
		// The wish reads as (chance == 1) == gore, so the next draw is 1 exactly when gore is
		// wanted.
		Play.Seed(1, 8, chance => chance == 1 == gore);
		zombie.gameObject.SendMessage("ApplyDamage", 100);
		return zombie;
	}

	[Fact]
	public void GoreLeavesGoreInItsPlace()
	{
		var zombie = Kill("Bat", true);
		Engine.Frame();
		Assert.True(zombie == null);
		Assert.NotNull(Play.Find("gore(Clone)"));
		// A gore kill counts one kill and pays 20 points.
		Assert.Equal((1, 20, 110), (Play.Player.kills, Play.Player.score, Play.Player.cash));
	}

	[Fact]
	public void BatKnocksTheHeadOffAndTheZombieWalksOnSlower()
	{
		var zombie = Kill("Bat", false);
		Engine.Frames(5);
		Assert.Null(zombie.head.transform.parent);
		Assert.NotNull(zombie.head.rigidbody);
		Assert.True(zombie.head.GetComponent<autoDestruct>().enabled);
		Assert.True(zombie.enabled);
		Assert.Equal(2, zombie.speed);
		// The bat's first kill without gore takes only the head, counts no kill, pays 5 and sets
		// the first combo mark to 1.
		Assert.Equal((0, 5, 1), (Play.Player.kills, Play.Player.score, Play.Player.combo1));

		// With the head off, the next bat hit makes it fall apart.
		zombie.gameObject.SendMessage("KillType", "Bat");
		Play.Seed(1, 8, chance => chance != 1);
		zombie.gameObject.SendMessage("ApplyDamage", 10);
		Engine.Frames(30);
		// The second bat hit counts the kill and raises the score by 20, from 5 to 25.
		Assert.Equal((1, 25), (Play.Player.kills, Play.Player.score));
	}

	[Fact]
	public void BowStopsTheZombie()
	{
		var zombie = Kill("Bow", false);
		Engine.Frames(5);
		Assert.False(zombie.enabled);
		Assert.True(zombie.bloodSpurt.emit);
		// A bow kill stops the zombie and pays 10 points, with the first combo mark at 3.
		Assert.Equal((1, 10, 110, 3), (Play.Player.kills, Play.Player.score, Play.Player.cash, Play.Player.combo1));
	}

	[Fact]
	public void AnyOtherDeathMakesItFallApart()
	{
		var zombie = Kill("Pistol", false);
		Engine.Frames(20);
		Assert.Null(zombie.head.transform.parent);
		Assert.NotEmpty(zombie.transform);
		// Hits on the dying and the dead zombie do not kill it again.
		zombie.gameObject.SendMessage("ApplyDamage", 10);
		Engine.Frames(10);
		Assert.Empty(zombie.transform);
		Assert.False(zombie.enabled);
		zombie.gameObject.SendMessage("ApplyDamage", 10);
		Engine.Frames(30);
		// The extra hits on the dying and the dead zombie leave the counts at one kill.
		Assert.Equal((1, 20, 110), (Play.Player.kills, Play.Player.score, Play.Player.cash));
	}

	[Fact]
	public void TwoComboMarksBecomeABonusAndOneWaits()
	{
		Kill("Bat", false);
		Assert.Equal((5, 1), (Play.Player.score, Play.Player.combo1));
		var second = Play.Zombie(3, 10);
		Engine.Frame();
		second.gameObject.SendMessage("KillType", "Bow");
		Play.Seed(1, 8, chance => chance != 1);
		second.gameObject.SendMessage("ApplyDamage", 100);
		// The bat kill left mark 1 waiting; the bow kill adds its 10, plus 1 and 3 as a bonus, and
		// both marks go back to 0.
		Assert.Equal((5 + 10 + 1 + 3, 0, 0), (Play.Player.score, Play.Player.combo1, Play.Player.combo2));
	}

	[Fact]
	public void PlatformCallsReachTheSdk()
	{
		Play.Load(0);
		// A message sent to the menu's listener object reaches the dimeRocker SDK.
		Play.Find("drListener").SendMessage("SetUserInfo", "{\"name\":\"Ada\"}");
		Assert.Equal("{\"name\":\"Ada\"}", dimeRocker.UserInfo);
	}
}
