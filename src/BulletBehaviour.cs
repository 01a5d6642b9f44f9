/*
 * A player bullet removes itself once it leaves the screen. On touching an Enemy-tagged collider
 * it destroys itself, takes one health from that enemy's EnemyBehaviour and sets its hit flag, so
 * the enemy's next FixedUpdate applies a knockback impulse. It also adds 5 to the static score of
 * all three player script types.
 */
using UnityEngine;

[System.Serializable]
public class BulletBehaviour : MonoBehaviour{
	public int bulletSpeed;
	public PlayerScript playerscript;
    public PlayerScript2 playerscript2;
    public PlayerScript3 playerscript3;
	public BulletBehaviour() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnBecameInvisible (){
		// OnBecameInvisible fires once no camera renders the object, so shots that fly off screen
		// do not pile up.
		Destroy (gameObject);
	}
	public virtual void OnTriggerEnter (Collider otherObject){
		
		if (otherObject.gameObject.tag=="Enemy"){
			
			Destroy(gameObject);
			((EnemyBehaviour)otherObject.GetComponent(typeof(EnemyBehaviour))).health -= 1;
            ((EnemyBehaviour)otherObject.GetComponent(typeof(EnemyBehaviour))).hit = 1;
			if (((EnemyBehaviour)otherObject.GetComponent(typeof(EnemyBehaviour))).hit == 0)
                ((EnemyBehaviour)otherObject.GetComponent(typeof(EnemyBehaviour))).hit = 1;
			
			playerscript = (PlayerScript) GetComponent(typeof(PlayerScript));
			PlayerScript.score += 5;

            playerscript2 = (PlayerScript2)GetComponent(typeof(PlayerScript2));
            PlayerScript2.score += 5;

            playerscript3 = (PlayerScript3)GetComponent(typeof(PlayerScript3));
            PlayerScript3.score += 5;
		}
		
	}
	public virtual void Main() {
	}
}
