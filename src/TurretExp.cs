/*
 * Keeps the turret facing an object tagged Zombie and, while go is set, destroys it with an
 * explosion after a two-second aim, up to maxKills times.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TurretExp : MonoBehaviour
{
    public GameObject zombie;

    public GameObject explosion;

    public int maxKills;

    public bool go;

    private bool aiming;

    public virtual void Update()
    {
        if (zombie == null)
        {
            // A destroyed target compares equal to null under Unity's equality, so a new search
            // runs next frame.
            zombie = GameObject.FindWithTag("Zombie");
        }

        if (zombie != null)
        {
            this.transform.LookAt(zombie.transform);
        }

        // One shot at a time: a new one starts once the last has fired.
        if (go && !aiming)
        {
            this.StartCoroutine(this.FindAndShoot());
        }
    }

    public virtual System.Collections.IEnumerator FindAndShoot()
    {
        // A negative maxKills does nothing. Reaching zero clears go, so no further shots start.
        if (maxKills >= 0)
        {
            if (maxKills <= 0)
            {
                go = false;
            }

            if (zombie != null)
            {
                aiming = true;
                yield return new WaitForSeconds(2f);
                aiming = false;
                UnityEngine.Object.Instantiate(explosion, zombie.transform.position, zombie.transform.rotation);
                UnityEngine.Object.Destroy(zombie);
                checked
                {
                    --maxKills;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
