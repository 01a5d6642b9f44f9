/*
 * Reads the camera's screen edges in world space, then lays out the objects tagged Ground, Wall,
 * Cannon and CannonBase to fit the view. It also spawns enemies at the right edge on a repeating
 * timer. Start must run first, because both the layout and the spawner use the margin fields it
 * fills in. Ground enemies are placed from the Ground object's current position and scale, so
 * their heights depend on the layout having been applied. Each FindWithTag call returns a single
 * object for its tag.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyGenerator : MonoBehaviour
{
    public Rigidbody ground1;

    public Rigidbody ground2;

    public Rigidbody ground3;

    public Rigidbody air1;

    public Rigidbody air2;

    public Rigidbody air3;

    public float delay;

    public float rightMargin;

    public float leftMargin;

    public float topMargin;

    /// <summary>
    /// This value is static, so it is shared by every instance, and each Start overwrites it.
    /// </summary>
    [NonSerialized]
    public static float bottomMargin;

    public virtual void Start()
    {
        // Screen point (0,0) is the bottom-left corner, so it gives both the left and the bottom
        // margins.
        leftMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        topMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
        bottomMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
        // A zero delay still defers the layout until after Start returns instead of running it
        // inline.
        Invoke("resizeStaticObjects", 0);
        // Spawning starts after delay seconds and then repeats every delay seconds.
        InvokeRepeating("generateGroundUnits", delay, delay);
    }

    public virtual void Update()
    {
    }

    public virtual void generateGroundUnits()
    {
        Rigidbody enemy = null;
        int randomize;
        // Integer Range leaves out its upper bound, so 1 picks a ground enemy and 2 picks an air
        // enemy, with equal odds.
        randomize = UnityEngine.Random.Range(1, 3);
        int type;
        float groundYPosition;
        float objectHeight;
        float height;
        int airType;
        float height_1;
        Vector3 vector;
        float height_2;
        Vector3 vector_1;
        float height_3;
        Vector3 vector_2;
        Vector3 vector_3;
        Vector3 vector_4;
        Vector3 vector_5;
        if (randomize == 1)
        {
            type = UnityEngine.Random.Range(1, 4);
            groundYPosition = GameObject.FindWithTag("Ground").transform.position.y;
            objectHeight = GameObject.FindWithTag("Ground").transform.localScale.y;
            // This is the Ground object's centre y plus half its y scale. For a ground centred at
            // -22.5 with scale 15, that gives -15.
            height = (groundYPosition + (objectHeight / 2));
            if (type == 1)
            {
                enemy = (Rigidbody)Instantiate(ground1, new Vector3(rightMargin, height, 8.712966f), Quaternion.identity);
                // The enemy is raised by half its own y scale from the spawn height. With a spawn
                // height of -15 and an enemy scale of 2, it ends up at -14.
                height = enemy.transform.localScale.y;
                height_1 = (enemy.transform.position.y + (height / 2));
                vector = enemy.transform.position;
                vector.y = height_1;
                enemy.transform.position = vector;
            }

            if (type == 2)
            {
                enemy = (Rigidbody)Instantiate(ground2, new Vector3(rightMargin, height, 8.712966f), Quaternion.identity);
                height = enemy.transform.localScale.y;
                height_2 = (enemy.transform.position.y + (height / 2));
                vector_1 = enemy.transform.position;
                vector_1.y = height_2;
                enemy.transform.position = vector_1;
            }

            if (type == 3)
            {
                enemy = (Rigidbody)Instantiate(ground3, new Vector3(rightMargin, height, 8.712966f), Quaternion.identity);
                height = enemy.transform.localScale.y;
                height_3 = (enemy.transform.position.y + (height / 2));
                vector_2 = enemy.transform.position;
                vector_2.y = height_3;
                enemy.transform.position = vector_2;
            }
        }

        if (randomize == 2)
        {
            airType = UnityEngine.Random.Range(1, 4);
            // Air enemies spawn 25 world units below the top margin.
            height = (topMargin - 25);
            if (airType == 1)
            {
                enemy = (Rigidbody)Instantiate(air1, new Vector3(rightMargin, height, 8.712966f), Quaternion.identity);
                vector_3 = enemy.transform.position;
                vector_3.y = height;
                enemy.transform.position = vector_3;
            }

            if (airType == 2)
            {
                enemy = (Rigidbody)Instantiate(air2, new Vector3(rightMargin, height, 8.712966f), Quaternion.identity);
                vector_4 = enemy.transform.position;
                vector_4.y = height;
                enemy.transform.position = vector_4;
            }

            if (airType == 3)
            {
                enemy = (Rigidbody)Instantiate(air3, new Vector3(rightMargin, height, 8.712966f), Quaternion.identity);
                vector_5 = enemy.transform.position;
                vector_5.y = height;
                enemy.transform.position = vector_5;
            }
        }
    }

    /// <summary>
    /// Steps run in order: the ground is sized and placed first, then the wall reads the ground's
    /// height, and the cannon and its base read both. Reordering them would place later objects
    /// from stale scales.
    /// </summary>
    public virtual void resizeStaticObjects()
    {
        // The ground spans twice the right margin. Since its x is set to 0 below, it covers the
        // view from side to side when the view is centred on x 0; for example, a margin of 40
        // gives a width of 80.
        float width = (rightMargin * 2);
        Vector3 vector = GameObject.FindWithTag("Ground").transform.localScale;
        vector.x = width;
        GameObject.FindWithTag("Ground").transform.localScale = vector;
        // The ground's y scale is half the top margin.
        float height = (topMargin / 2);
        Vector3 vector_1 = GameObject.FindWithTag("Ground").transform.localScale;
        vector_1.y = height;
        GameObject.FindWithTag("Ground").transform.localScale = vector_1;
        // The ground is centred half its height above the bottom edge. With a bottom edge of -30
        // and a scale of 15, y becomes -22.5.
        float posFlo = (bottomMargin + (GameObject.FindWithTag("Ground").transform.localScale.y / 2));
        Vector3 vector_2 = GameObject.FindWithTag("Ground").transform.position;
        vector_2.y = posFlo;
        GameObject.FindWithTag("Ground").transform.position = vector_2;
        int posnotmatter = 0;
        Vector3 vector_3 = GameObject.FindWithTag("Ground").transform.position;
        vector_3.x = posnotmatter;
        GameObject.FindWithTag("Ground").transform.position = vector_3;
        // The wall's y scale is set to twice the ground's.
        float height_1 = (GameObject.FindWithTag("Ground").transform.localScale.y * 2);
        Vector3 vector_4 = GameObject.FindWithTag("Wall").transform.localScale;
        vector_4.y = height_1;
        GameObject.FindWithTag("Wall").transform.localScale = vector_4;
        // With a left margin of -40, the wall's x becomes about -26.67.
        float posWal = (leftMargin / 1.5f);
        Vector3 vector_5 = GameObject.FindWithTag("Wall").transform.position;
        vector_5.x = posWal;
        GameObject.FindWithTag("Wall").transform.position = vector_5;
        // The wall is stacked on the ground: the bottom edge, plus the full ground height, plus
        // half the wall height.
        float height_2 = (bottomMargin + GameObject.FindWithTag("Ground").transform.localScale.y + (GameObject.FindWithTag("Wall").transform.localScale.y / 2));
        Vector3 vector_6 = GameObject.FindWithTag("Wall").transform.position;
        vector_6.y = height_2;
        GameObject.FindWithTag("Wall").transform.position = vector_6;
        // Dividing by 1.46 instead of 1.5 puts the cannon slightly further left; a margin of -40
        // gives about -27.40.
        float posCan = (leftMargin / 1.46f);
        Vector3 vector_7 = GameObject.FindWithTag("Cannon").transform.position;
        vector_7.x = posCan;
        GameObject.FindWithTag("Cannon").transform.position = vector_7;
        // The cannon sits above the wall's top by its own y scale divided by 1.3.
        float height_3 = (bottomMargin + GameObject.FindWithTag("Ground").transform.localScale.y + GameObject.FindWithTag("Wall").transform.localScale.y + (GameObject.FindWithTag("Cannon").transform.localScale.y / 1.3f));
        Vector3 vector_8 = GameObject.FindWithTag("Cannon").transform.position;
        vector_8.y = height_3;
        GameObject.FindWithTag("Cannon").transform.position = vector_8;
        // The base shares the wall's x.
        float posBas = (leftMargin / 1.5f);
        Vector3 vector_9 = GameObject.FindWithTag("CannonBase").transform.position;
        vector_9.x = posBas;
        GameObject.FindWithTag("CannonBase").transform.position = vector_9;
        // The base sits above the wall's top by half the cannon's y scale.
        float height_4 = (bottomMargin + GameObject.FindWithTag("Ground").transform.localScale.y + GameObject.FindWithTag("Wall").transform.localScale.y + (GameObject.FindWithTag("Cannon").transform.localScale.y / 2));
        Vector3 vector_10 = GameObject.FindWithTag("CannonBase").transform.position;
        vector_10.y = height_4;
        GameObject.FindWithTag("CannonBase").transform.position = vector_10;
    }
}
