/*
 * When a flame particle hits an object, a Zombie gets a flame instance parented to it so that the
 * flame follows it. Every hit object is sent the damage, 10 by default.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class flameShot : MonoBehaviour
{
	public int damage;

	public GameObject flame;

	public flameShot()
	{
		damage = 10;
	}

	public virtual void OnParticleCollision(GameObject other)
	{
		if (other.gameObject.tag == "Zombie")
		{
			GameObject newFlame = (GameObject)UnityEngine.Object.Instantiate(flame, other.transform.position, other.transform.rotation);
			newFlame.transform.parent = other.transform;
		}
		other.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
