/*
 * Draws the credits screen through the immediate-mode GUI on every OnGUI call: a back button that
 * loads scene index 0, then a title and rows of category and attribution labels. Every rectangle
 * and font size is a fraction of the current screen size, so the layout scales with resolution.
 * For example, on a 1920 wide screen the title font is 1920/25 = 76 and the rows use 1920/45 = 42.
 */
using UnityEngine;

[System.Serializable]
public class CreditsScript : MonoBehaviour{
	public GUISkin backSkin;
	public GUISkin skin;
	
	public CreditsScript() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnGUI (){
		
		GUI.skin=backSkin;
		// On 1920x1080 the button rect is (213, about 939, 320, 108), near the lower left. Its
		// caption is empty, so its look comes only from backSkin.
		if (GUI.Button(new Rect(Screen.width/9,Screen.height/1.15f,Screen.width/6,Screen.height/10),"")) {
			
			Application.LoadLevel(0);
		}
		

		GUI.skin = skin;
		// The size is written into the shared skin before each group of labels, so every later
		// label uses the last size set.
		skin.label.fontSize = Screen.width/25;
		GUI.Label(new Rect(Screen.width/10, Screen.height/10,Screen.width/2, Screen.height/12),"Credits");
		
		skin.label.fontSize = Screen.width/45;
		// Category names sit in a left column at width/8 and credits in a right column at
		// width/1.8. Rows move down as height is divided by shrinking factors.
		GUI.Label(new Rect(Screen.width/8, Screen.height/4,Screen.width/2, Screen.height/12),"Top Defender");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/4,Screen.width/2, Screen.height/12),"Sam Ortega");  
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/3.5f,Screen.width/2, Screen.height/12),"www.samortega.example");
		
		GUI.Label(new Rect(Screen.width/8, Screen.height/2.8f,Screen.width/2, Screen.height/12),"Fonts");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/2.8f,Screen.width/2, Screen.height/12),"www.dafont.com");  
		
		GUI.Label(new Rect(Screen.width/8, Screen.height/2.4f,Screen.width/2, Screen.height/12),"Backgrounds");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/2.4f,Screen.width/2, Screen.height/12),"Lunaweaver (DeviantArt)");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/2.2f,Screen.width/2, Screen.height/12),"Pinecrest77 (DeviantArt)");  
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/2.04f,Screen.width/2, Screen.height/12),"Skyfolder (DeviantArt)");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/1.9f,Screen.width/2, Screen.height/12),"Marble-Q (DeviantArt)"); 
		
		GUI.Label(new Rect(Screen.width/8, Screen.height/1.5f,Screen.width/2, Screen.height/12),"Sound Effects");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/1.5f,Screen.width/2, Screen.height/12),"www.soundjay.com");  
		
		GUI.Label(new Rect(Screen.width/8, Screen.height/1.3f,Screen.width/2, Screen.height/12),"Music");
		GUI.Label(new Rect(Screen.width/1.8f, Screen.height/1.3f,Screen.width/2, Screen.height/12),"www.nosoapradio.us"); 
		
		
		
	}
	public virtual void Main() {
	}
}
