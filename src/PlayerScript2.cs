/*
 * Controls the player's ship for one round. It moves sideways while staying seven units inside the
 * screen edges, and it fires bullets from the keyboard in FixedUpdate or from on-screen buttons in
 * OnGUI. Lives and score are static, so the round and menu scripts reach them through the type;
 * Start resets lives to 3. A shot from either path clears canShoot, and Update then counts a
 * frame-based cooldown before the shoot button returns and the space key works again. Bullets
 * spawn at the ship at depth 8 with one impulse.
 */
using UnityEngine;

[System.Serializable]
public class PlayerScript2 : MonoBehaviour {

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
	/// The cooldown counts frames, not seconds: Update counts 25 down to 0 and resets on the next
	/// frame, so shooting returns after 26 Update frames.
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
			// The bound is checked before the step, so the ship moves only while its x is more
			// than 7 units inside the left edge.
			if (transform.position.x - 7 > leftMargin)
			{
				// Scaled by frame time, so the speed per second holds at any frame rate while the
				// button is held.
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
				float distance = Time.deltaTime * moveSpeed; 
				transform.Translate(Vector3.right * distance);
			}
		}

		if (canShoot == true)
		{
			GUI.skin = shootSkin;
			
			Rigidbody bulletcopy = null;
			// The button is drawn only while canShoot is true, so it disappears during the
			// cooldown.
			if (GUI.Button( 
				new Rect (
				Screen.width/3.5f,
				Screen.height/1.17f,
				Screen.width/6,
				Screen.width/15),""))
				
			{
				
				Vector3 bulletpos = new Vector3(
					transform.position.x,
					transform.position.y,
					8);
				
				
				bulletcopy = Instantiate(bullet, bulletpos, Quaternion.identity) as Rigidbody;
				
				// The ship's up vector is turned again by its own z angle; with no z rotation it
				// points straight up.
				Vector3 relativeForce = Quaternion.Euler(
					new Vector3(
					0, 
					0, 
					transform.eulerAngles.z)
					) * transform.up;
				
				// The bullet spawns unrotated, so this relative force acts along world axes.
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
				float distance = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed; 
				transform.Translate(Vector3.right * distance);
			}
		}
		if (transform.position.x - 7 > leftMargin)
		{
			if (Input.GetKey("left"))
			{
				// The axis is negative while left is held, and multiplying by -moveSpeed makes the
				// distance positive: -1 * 0.02 * -10 = 0.2 units along Vector3.left.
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
		// Cleared on every step, so a press made during the cooldown is dropped, not queued.
		spaceDown = false;
	}
}
