/*
 * Slides the object left along its local x axis on each physics step at moveSpeed units per
 * second. It destroys the object once no camera renders it.
 */
using System;
using UnityEngine;

[Serializable]
public class GroundController : MonoBehaviour
{
    public int moveSpeed;

    public int health;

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

    public virtual void FixedUpdate()
    {
        float distance = Time.deltaTime * moveSpeed;
        transform.Translate(Vector3.left * distance);
    }
}
