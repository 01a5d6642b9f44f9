/*
 * On spawn, prints a marker and plays its sound once through the attached AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class Explosion : MonoBehaviour{
	public AudioClip sound;
	
	public Explosion() {
	}
	
	public virtual void Start () {
		print("x");
		audio.PlayOneShot(sound);
	}
	
	public virtual void Update () {
	}
	public virtual void Main() {
	}
}
