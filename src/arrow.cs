/*
 * Handles a flying arrow's trigger contacts: a Zombie loses its CharacterController, is parented
 * to the arrow and is sent the kill type and damage; a Wall stops the arrow; another arrow clone
 * is attached to this one.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class arrow : MonoBehaviour
{
	public GameObject displayArrow;

	public string killType;

	public int damage;

	private Rigidbody rigid;

	public arrow()
	{
		damage = 100;
	}

	public virtual void Start()
	{
		rigid = GetComponent<Rigidbody>();
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Zombie")
		{
			Destroy(other.gameObject.GetComponent(typeof(CharacterController)));
			other.transform.parent = transform;
			other.SendMessage("KillType", killType, SendMessageOptions.DontRequireReceiver);
			other.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			enabled = false;
		}
		else if (other.gameObject.tag == "Wall")
		{
			// Removing the Rigidbody rather than the object leaves the arrow fixed where it hit
			// the wall.
			Destroy(rigid);
			enabled = false;
		}
		else if (other.gameObject.name == "arrow(Clone)")
		{
			Destroy(other.gameObject.GetComponent(typeof(CharacterController)));
			other.transform.parent = transform;
			enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
