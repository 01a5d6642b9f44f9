/*
 * Spawns one of four projectile prefabs at a random horizontal spot near the top of the screen. A
 * timer started in Start fires first after delay seconds and then every delay seconds, and each
 * tick spawns exactly one projectile.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletGenerator : MonoBehaviour
{
    public Rigidbody bullet1;

    public Rigidbody bullet2;

    public Rigidbody bullet3;

    public Rigidbody bullet4;

    public float delay;

    public virtual void Start()
    {
        InvokeRepeating("generateBullets", delay, delay);
    }

    public virtual void Update()
    {
    }

    public virtual void generateBullets()
    {
        // The screen edges are inset 10 pixels before conversion to world space, and the spawn x
        // is kept a further 15 world units inside each side.
        float leftPosition = Camera.main.ScreenToWorldPoint(new Vector3(10, 0, 0)).x;
        float rightPosition = Camera.main.ScreenToWorldPoint(new Vector3((Screen.width - 10), 0, 0)).x;
        float topPosition = Camera.main.ScreenToWorldPoint(new Vector3(0, (Screen.height - 10), 0)).y;
        int whichBullet;
        // Integer Range leaves out its upper bound, so this gives 1 to 4, one value per prefab.
        whichBullet = UnityEngine.Random.Range(1, 5);
        if (whichBullet == 1)
            Instantiate(bullet1, new Vector3(UnityEngine.Random.Range((leftPosition + 15), (rightPosition - 15)), topPosition, 6), Quaternion.identity);

        if (whichBullet == 2)
            Instantiate(bullet2, new Vector3(UnityEngine.Random.Range((leftPosition + 15), (rightPosition - 15)), topPosition, 6), Quaternion.identity);

        if (whichBullet == 3)
            Instantiate(bullet3, new Vector3(UnityEngine.Random.Range((leftPosition + 15), (rightPosition - 15)), topPosition, 6), Quaternion.identity);

        if (whichBullet == 4)
            Instantiate(bullet4, new Vector3(UnityEngine.Random.Range((leftPosition + 15), (rightPosition - 15)), topPosition, 6), Quaternion.identity);
    }
}
