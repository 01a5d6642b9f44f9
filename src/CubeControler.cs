/*
 * Spawns projectile prefabs at this object's position and rotation. Keys 1 to 4 pick projectiles 1
 * to 4, and space drops projectile 2 at a fixed point.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeControler : MonoBehaviour
{
    public float rotationSpeed;

    public Rigidbody projectile1;

    public Rigidbody projectile2;

    public Rigidbody projectile3;

    public Rigidbody projectile4;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // GetKey holds on every frame the key is down, so a held key spawns one copy per frame,
        // unlike the single spawn per space press.
        if (Input.GetKey("1"))
            Instantiate(projectile1, transform.position, transform.rotation);

        if (Input.GetKey("2"))
            Instantiate(projectile2, transform.position, transform.rotation);

        if (Input.GetKey("3"))
            Instantiate(projectile3, transform.position, transform.rotation);

        if (Input.GetKey("4"))
            Instantiate(projectile4, transform.position, transform.rotation);

        if (Input.GetKeyDown("space"))
            Instantiate(projectile2, new Vector3(0, 0, 5), Quaternion.identity);
    }
}
