using UnityEngine;

/// <summary>
/// Holds the player's name for CannonBall; empty until it is set.
/// </summary>
public class NameHolder : MonoBehaviour {

	public string Name = "";
}
