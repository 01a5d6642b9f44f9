/*
 * Logs the x coordinate of the first contact point, prefixed with "X pos:", whenever another
 * collider starts touching this object.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class FloorController : MonoBehaviour
{
    public FloorController()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnCollisionEnter(Collision collisionObject)
    {
        print(RuntimeServices.op_Addition("X pos:", collisionObject.contacts[0].point.x));
    }

    public virtual void Update()
    {
    }
}
