/*
 * Drives the player's ship: keyboard movement and firing run in FixedUpdate, while on-screen left,
 * right and shoot buttons in OnGUI do the same through immediate-mode GUI. The ship keeps its x
 * more than 7 units inside the world-space screen edges found in Start. Lives and score are static
 * fields: Start sets lives to 3, and other scripts read and reset both through the type. Firing
 * from either path clears canShoot, and Update restores it after a cooldown counted in frames.
 * Each bullet is cloned at the ship, pushed once with an impulse and given the bullet material.
 */
using UnityEngine;

[System.Serializable]
public class PlayerScript3 : MonoBehaviour {

	public GUISkin leftSkin;
	public GUISkin rightSkin;
	public GUISkin shootSkin;
	public int moveSpeed;
	public float rightMargin;
	public float leftMargin;
	public Rigidbody bullet;
	public int bulletSpeed;
	public static int lives;
	public static int score;
	public bool canShoot = true;
	/// <summary>
	/// Counted per rendered frame: after a shot, 25 decrements bring it to 0, and the next Update
	/// sets canShoot and restores 25, for 26 frames in all.
	/// </summary>
	public int timer = 25;
	private bool spaceDown;
	public Material bulletMaterial;

	public void Start () 
	{
		leftMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0,0)).x;
		lives = 3;
		
	}

	public void Update ()
	{
		// GetKeyDown holds only in the frame the key went down, which may run no physics step, so
		// the press is kept for the next FixedUpdate.
		if (Input.GetKeyDown("space"))
			spaceDown = true;
		
		// Shooting stays blocked while this countdown runs, so a faster frame rate shortens the
		// wait in seconds.
		if (canShoot == false)
		{
			if (timer <= 0)
			{
				canShoot = true;
				timer = 25;
			}
			
			else
				timer -= 1;
		}
		
	}
	
	public void OnGUI()
	{
		GUI.skin = leftSkin;
		
		if (GUI.RepeatButton(
			new Rect(
			Screen.width/1.7f,
			Screen.height/1.17f,
			Screen.width/15,
			Screen.width/15),
			""))
		{
			// The edge test uses the position before moving, with a 7-unit inset from the left
			// margin.
			if (transform.position.x - 7 > leftMargin)
			{
				float distance = Time.deltaTime * moveSpeed; 
				transform.Translate(Vector3.left * distance);
			}
		}
		
		GUI.skin = rightSkin;
		
		if (GUI.RepeatButton(
			new Rect(
			Screen.width/1.5f,
			Screen.height/1.17f,
			Screen.width/15,
			Screen.width/15),
			""))
		{
			if (transform.position.x + 7 < rightMargin)
			{
				// Distance is frame time times moveSpeed, so holding the button moves the ship
				// moveSpeed units per second.
				float distance = Time.deltaTime * moveSpeed; 
				transform.Translate(Vector3.right * distance);
			}
		}
		
		if (canShoot == true)
		{
			GUI.skin = shootSkin;
			
			Rigidbody bulletcopy = null;
			// The shoot button exists only while canShoot is true; a click fires and hides it
			// until the cooldown ends.
			if (GUI.Button( 
				new Rect (
				Screen.width/3.5f,
				Screen.height/1.17f,
				Screen.width/6,
				Screen.width/15),""))
			{
				
				// Depth is pinned to 8 whatever the ship's z, and x and y are copied from the
				// ship.
				Vector3 bulletpos = new Vector3(
					transform.position.x,
					transform.position.y,
					8);
				
				
				bulletcopy = Instantiate(bullet, bulletpos, Quaternion.identity) as Rigidbody;
				
				// The up vector is rotated by the ship's z angle; at 0 degrees the force points
				// straight up.
				Vector3 relativeForce = Quaternion.Euler(
					new Vector3(
					0, 
					0, 
					transform.eulerAngles.z)
					) * transform.up;
				
				bulletcopy.rigidbody.AddRelativeForce(relativeForce * bulletSpeed, ForceMode.Impulse);
				bulletcopy.renderer.material = bulletMaterial;
				
				canShoot = false;
			}
			
		}
	}
	
	public void FixedUpdate()
	{
		
		if (transform.position.x + 7 < rightMargin)
		{
			if (Input.GetKey("right"))
			{
				// With right held the axis is positive, for example 1 * 0.02 * 10 = 0.2 units to
				// the right.
				float distance = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed; 
				transform.Translate(Vector3.right * distance);
			}
		}
		if (transform.position.x - 7 > leftMargin)
		{
			if (Input.GetKey("left"))
			{
				// Both factors are negative while left is held, so the distance comes out positive
				// and Vector3.left sets the direction.
				float distance = Input.GetAxis("Horizontal") * Time.deltaTime * -moveSpeed; 
				transform.Translate(Vector3.left * distance);
			}
		}
		
		if (canShoot == true)
		{
			Rigidbody bulletcopy = null;
			if (spaceDown)
			{
				
				Vector3 bulletpos = new Vector3(
					transform.position.x, 
					transform.position.y, 
					8);
				
				
				bulletcopy = Instantiate(bullet, bulletpos, Quaternion.identity) as Rigidbody;
				
				Vector3 relativeForce = Quaternion.Euler(
					new Vector3(
					0, 
					0, 
					transform.eulerAngles.z)
					) * transform.up;
				
				bulletcopy.rigidbody.AddRelativeForce(relativeForce * bulletSpeed, ForceMode.Impulse);
				bulletcopy.renderer.material = bulletMaterial;
				
				canShoot = false;
			}
			
		}
		// Reset on every physics step, even during the cooldown, so only a press made while
		// shooting is allowed fires.
		spaceDown = false;
	}
}
