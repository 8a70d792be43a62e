/*
 * Destroys its own GameObject TimeOut seconds after Start, 10 by default. The wait length is read
 * once when the coroutine starts.
 */
using System;
using UnityEngine;

[Serializable]
public class autoDestruct : MonoBehaviour
{
    public int TimeOut;

    public autoDestruct()
    {
        this.TimeOut = 10;
    }

    public virtual void Start()
    {
        this.StartCoroutine(this.AutoDestruct());
    }

    public virtual System.Collections.IEnumerator AutoDestruct()
    {
        yield return new WaitForSeconds(this.TimeOut);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
