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

    public virtual void Update()
    {
        bool flag = true;
        if (zombie == null)
        {
            zombie = GameObject.FindWithTag("Zombie");
        }

        if (zombie != null)
        {
            this.transform.LookAt(zombie.transform);
        }

        if (go == flag)
        {
            this.StartCoroutine(this.FindAndShoot());
        }
    }

    public virtual System.Collections.IEnumerator FindAndShoot()
    {
        if (maxKills >= 0)
        {
            if (maxKills <= 0)
            {
                go = false;
            }

            if (zombie != null)
            {
                yield return new WaitForSeconds(2f);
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
