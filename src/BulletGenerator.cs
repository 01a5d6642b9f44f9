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
        // Delay is both the first wait and the repeat interval.
        InvokeRepeating("generateBullets", delay, delay);
    }

    public virtual void Update()
    {
    }

    public virtual void generateBullets()
    {
        float camera01postion;
        camera01postion = default(float);
        float camera02postion;
        camera02postion = default(float);
        float camera03postion;
        camera03postion = default(float);
        // Points 10 pixels inside the screen's left, right and top edges, in world units.
        camera01postion = Camera.main.ScreenToWorldPoint(new Vector3(10, 0, 0)).x;
        camera02postion = Camera.main.ScreenToWorldPoint(new Vector3((Screen.width - 10), 0, 0)).x;
        camera03postion = Camera.main.ScreenToWorldPoint(new Vector3(0, (Screen.height - 10), 0)).y;
        Rigidbody bulletCopy = null;
        int whichBullet;
        whichBullet = default(int);
        // The int Range excludes 5, so this is 1 to 4, one value per prefab.
        whichBullet = UnityEngine.Random.Range(1, 5);
        if (whichBullet == 1)
            bulletCopy = (Rigidbody)Instantiate(bullet1, new Vector3(UnityEngine.Random.Range((camera01postion + 15), (camera02postion - 15)), camera03postion, 6), Quaternion.identity);

        if (whichBullet == 2)
            bulletCopy = (Rigidbody)Instantiate(bullet2, new Vector3(UnityEngine.Random.Range((camera01postion + 15), (camera02postion - 15)), camera03postion, 6), Quaternion.identity);

        if (whichBullet == 3)
            bulletCopy = (Rigidbody)Instantiate(bullet3, new Vector3(UnityEngine.Random.Range((camera01postion + 15), (camera02postion - 15)), camera03postion, 6), Quaternion.identity);

        if (whichBullet == 4)
            bulletCopy = (Rigidbody)Instantiate(bullet4, new Vector3(UnityEngine.Random.Range((camera01postion + 15), (camera02postion - 15)), camera03postion, 6), Quaternion.identity);
    }
}
