/*
 * Rotates the object about its down axis by the horizontal input axis, scaled by frame time and
 * rotateSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelController : MonoBehaviour
{
    public int rotateSpeed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        float angle = Input.GetAxis("Horizontal") * Time.deltaTime * rotateSpeed;
        transform.Rotate(Vector3.down * angle);
    }
}
