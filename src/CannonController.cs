/*
 * Turns the object about its z axis while the up or down arrow is held, within angle limits
 * checked on each physics step. It also fires a copy of the bullet prefab along its local right
 * axis. Update only records the space press, and FixedUpdate consumes it.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class CannonController : MonoBehaviour
{
    public int rotateSpeed;

    public Rigidbody bullet;

    public object amountToRotate;

    public int bulletSpeed;

    private bool spaceDown;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // GetKeyDown holds only in the frame the key went down, which may run no physics step or
        // two, so the press is kept for the next FixedUpdate.
        if (Input.GetKeyDown("space"))
            spaceDown = true;
    }

    public virtual void FixedUpdate()
    {
        // Euler z is read in the range 0 to 360, so up-turning is allowed only while the angle is
        // below 34 or above 300.
        if (transform.eulerAngles.z < 34 || !(transform.eulerAngles.z <= 300))
            if (Input.GetKey("up"))
            {
                amountToRotate = (Input.GetAxis("Vertical") * Time.deltaTime * rotateSpeed);
                transform.Rotate(0, 0, RuntimeServices.UnboxSingle(amountToRotate));
            }

        // Down-turning is allowed only while the angle is above 330 or below 58.
        if (transform.eulerAngles.z > 330 || !(transform.eulerAngles.z >= 58))
            if (Input.GetKey("down"))
            {
                amountToRotate = (Input.GetAxis("Vertical") * Time.deltaTime * rotateSpeed);
                transform.Rotate(0, 0, RuntimeServices.UnboxSingle(amountToRotate));
            }

        if (spaceDown)
        {
            // The flag is cleared before firing, so one press yields one shot.
            spaceDown = false;
            Vector3 position = new Vector3(transform.position.x, transform.position.y, 8.712966f);
            Rigidbody bulletCopy = (Rigidbody)Instantiate(bullet, position, Quaternion.identity);
            bulletCopy.rigidbody.AddForce(transform.right * bulletSpeed, ForceMode.Impulse);
        }
    }
}
