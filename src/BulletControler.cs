/*
 * Destroys its object as soon as no camera renders it, so instances that leave view do not pile
 * up.
 */
using UnityEngine;
using System;

[Serializable]
public class BulletControler : MonoBehaviour
{
    public BulletControler()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
