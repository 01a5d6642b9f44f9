/*
 * Makes a projectile bounce a limited number of times when it drops below a ground line, and
 * removes it once it leaves view. When it enters a trigger on an object tagged Enemy, it destroys
 * both that object and itself.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class BulletController : MonoBehaviour
{
    public int speed;

    public int bounce;

    public object groundHeight;

    public virtual void Start()
    {
        float bottomMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
        // The ground line is fixed once here: the camera's bottom edge in world space plus the
        // Ground object's y scale.
        groundHeight = bottomMargin + GameObject.FindWithTag("Ground").transform.localScale.y;
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        print(bounce);
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", transform.position.y, groundHeight)) && bounce > 0)
        {
            // The impulse size equals the remaining count, so a bounce of 3 gives pushes of 3, 2
            // and then 1 along the up axis, and bouncing stops at 0.
            gameObject.rigidbody.AddForce(transform.up * bounce, ForceMode.Impulse);
            bounce--;
        }
    }

    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    public virtual void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "Enemy")
        {
            Destroy(otherObject.gameObject);
            Destroy(gameObject);
        }
    }
}
