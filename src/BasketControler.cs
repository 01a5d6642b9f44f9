/*
 * Moves the object sideways along its local x axis each physics step by the horizontal input axis,
 * scaled by frame time and moveSpeed.
 */
using UnityEngine;
using System;

[Serializable]
public class BasketControler : MonoBehaviour
{
    public int moveSpeed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        float distance = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed;
        transform.Translate(Vector3.right * distance);
    }
}
