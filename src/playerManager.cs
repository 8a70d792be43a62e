using UnityEngine;
using System.Collections;

/// <summary>
/// The player's health, kills, score and cash; two combo marks from kills and hits turn into a score bonus.
/// </summary>
public class playerManager : MonoBehaviour {

	public int health = 100;
	public int kills;
	public int score;
	public int cash;
	public int combo1;
	public int combo2;

	public void ApplyDamage (float damage) {
		health = (int)(health - damage);
		// Dying sends the player back to the main menu.
		if (health <= 0) {
			Application.LoadLevel(0);
		}
	}

	/// <summary>
	/// Pays for a kill; enemyAI counts the kill itself.
	/// </summary>
	public void AddKill () {
		cash += 10;
	}

	public void UpdateCombo () {
		// With one mark set it waits for the second.
		if (combo1 != 0 && combo2 != 0) {
			score += combo1 + combo2;
			combo1 = 0;
			combo2 = 0;
		}
	}
}
