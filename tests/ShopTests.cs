/*
 * Opens the shop with 350 cash and clicks through its list and buy buttons, checking that too dear
 * an item is refused. It also checks that bought weapons go into free slots and that cash pays for
 * ammo. It then checks that walking away closes the shop and ends the pause, and that a new game
 * sells again what the last one bought.
 */
using UnityEngine;
using Xunit;

// The shop's prices, free slots, cash and range.
public class ShopTests
{
	[Fact]
	public void ShopOpensAndPausesSellsIntoFreeSlotsForCashAndClosesWhenLeft()
	{
		Play.Quiet();
		var shop = Play.Get<shopWeapon>("shop");
		var paused = Play.Get<gameManager>("gameManager");
		var weapons = Play.Get<playerWeapon>("Main Camera");
		Play.Player.cash = 350;
		// At x = −5 the player is in the shop's range; pressing e there opens it and pauses the
		// game.
		Play.Find("Player").transform.position = new Vector3(-5, 0, 0);
		Play.Tap("e");
		Assert.True(shop.shopOn && paused.gamePaused);
		// The crossbow's 400 is more than the player has.
		Play.Click(150, 145);
		Play.Click(350, 290);
		Assert.Equal(0, weapons.weaponsList[1]);
		Play.Click(150, 235);
		Play.Click(350, 290);
		Play.Click(150, 265);
		Play.Click(350, 290);
		// The two buys fill slots 2 and 3 with weapons 4 and 5, and 350 − 300 leaves 50.
		Assert.Equal(new[] { 0, 4, 5, 0, 0, 0 }, weapons.weaponsList);
		Assert.Equal(50, Play.Player.cash);
		Play.Click(440, 290);
		// The last 50 buys tommy gun ammo, raising its reserve to 120.
		Assert.Equal((0, 120), (Play.Player.cash, Play.Get<tommyGun>("tommy gun").totalAmmo));

		Play.Find("Player").transform.position = Vector3.zero;
		Engine.Frame();
		// Back at the origin the player is out of range, so one frame closes the shop, and e no
		// longer opens it.
		Assert.False(shop.shopOn || paused.gamePaused);
		Engine.Press("e");
		Engine.Frame();
		Assert.False(shop.shopOn || paused.gamePaused);

		// A new game sells again what the last one bought.
		Engine.Load(1);
		Play.Find("Player").transform.position = new Vector3(-5, 0, 0);
		Play.Tap("e");
		Play.Click(150, 235);
		Play.Click(350, 290);
		Assert.Equal(4, Play.Get<playerWeapon>("Main Camera").weaponsList[1]);
	}
}
