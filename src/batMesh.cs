/*
 * On trigger contact with anything not tagged Player, sends the kill type and then a random damage
 * from 5 to maxDamage - 1, which is 24 by default.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class batMesh : MonoBehaviour
{
	public int maxDamage;

	private float damage;

	public string killType;

	public batMesh()
	{
		maxDamage = 25;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag != "Player")
		{
			damage = UnityEngine.Random.Range(5, maxDamage);
			other.SendMessage("KillType", killType, SendMessageOptions.DontRequireReceiver);
			other.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
