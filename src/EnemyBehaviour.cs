/*
 * An enemy moves sideways each physics step: left for direction 1, right for direction 2, and not
 * at all for any other value. When its health, lowered by player bullets, drops below 1, it
 * destroys itself, spawns an explosion and adds 10 to all three static scores. Touching another
 * Enemy-tagged collider does the same for 50 points. It fires a shot on about one in 149 physics
 * steps.
 */
using UnityEngine;

[System.Serializable]
public class EnemyBehaviour : MonoBehaviour{ 

	public int moveSpeed;
	public int health;
	public int direction;
	public int hit;
	
	public float force;
	
	public Rigidbody bullet;
	public Rigidbody explosion;
	
	public PlayerScript playerscript;
	
	public EnemyBehaviour() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnBecameInvisible (){
		Destroy (gameObject);
	}
	
	public virtual void FixedUpdate () {
		
		
		object step = null;
		if (direction==1){
		// step is this step's distance, e.g. moveSpeed 5 over a 0.02 s step gives 0.1 units. It is
		// held as object, so the multiply goes through the Boo runtime's dynamic operator call.
		step = Time.deltaTime*moveSpeed;
		transform.Translate((Vector3)Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Vector3.left, step));
		}
		if (direction==2){
		step = (Time.deltaTime*moveSpeed);
		transform.Translate((Vector3)Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Vector3.right, step));
		}
		
		if (health<1){
			// Destroy takes effect after the current frame, so transform can still be read for the
			// explosion position.
			Destroy(gameObject);
			Vector3 explosionPos = new Vector3(transform.position.x, transform.position.y, 10);
			Instantiate(explosion, explosionPos, Quaternion.identity);
			playerscript = (PlayerScript) GetComponent(typeof(PlayerScript));
			PlayerScript.score += 10;

            PlayerScript2.score += 10;

            PlayerScript3.score += 10;
		}
		
		// A hit adds one impulse and is then cleared. Direction 1 pushes along the negative of dir.
		if (hit==1){
			Vector3 dir = new Vector3 ();
			if (direction==1){
				// dir is the enemy's up vector rotated about z by its own z angle.
				dir = (Quaternion.Euler(new Vector3(0, 0, transform.eulerAngles.z)) * transform.up);
                rigidbody.AddRelativeForce(dir * -force, ForceMode.Impulse);
			}
			if (direction==2){
				dir = (Quaternion.Euler(new Vector3(0, 0, transform.eulerAngles.z)) * transform.up);
                rigidbody.AddRelativeForce(dir * force, ForceMode.Impulse);
			}
			hit = 0;
		}
		
		
		
		// Random.Range with int arguments returns 1 to 149, so a shot is fired with a chance of 1
		// in 149.
		float fireproject = Random.Range(1,150);
		if (fireproject==1){
			// Shots spawn at the enemy's x and y but at a fixed z of 4.
			Vector3 shotPos = new Vector3(transform.position.x, transform.position.y, 4);
			Instantiate(bullet, shotPos, Quaternion.identity);
		}
	}
	public virtual void OnTriggerEnter (Collider otherObject){
		
		if (otherObject.gameObject.tag=="Enemy"){
			Destroy(gameObject);
			Vector3 explosionPos = new Vector3(transform.position.x, transform.position.y, 10);
			Instantiate(explosion, explosionPos, Quaternion.identity);
			
			playerscript = (PlayerScript) GetComponent(typeof(PlayerScript));
			PlayerScript.score += 50;

            PlayerScript2.score += 50;

            PlayerScript3.score += 50;
			
			
		}
		
	}
	public virtual void Main() {
	}
}
