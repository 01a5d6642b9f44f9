/*
 * An enemy shot is removed when it goes off screen or touches a Slider-tagged object. If it
 * touches the PlayerController-tagged object, it also takes one life from all three player
 * scripts' static lives.
 */
using UnityEngine;

[System.Serializable]
public class EnemyShotBehaviour : MonoBehaviour{
	public EnemyShotBehaviour() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnBecameInvisible (){
		Destroy (gameObject);
	}
	public virtual void OnTriggerEnter (Collider otherObject){
		
		if (otherObject.gameObject.tag=="Slider"){
			Destroy(gameObject);
		}
		
		if (otherObject.gameObject.tag=="PlayerController"){
			Destroy(gameObject);
			PlayerScript.lives-=1;
            PlayerScript2.lives -= 1;
            PlayerScript3.lives -= 1;
		}
	}
	public virtual void Main() {
	}
}
