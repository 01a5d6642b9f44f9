/*
 * Draws the title screen with immediate-mode GUI: a title, a tagline, a name field capped at ten
 * characters and two image-only buttons. Every GUI pass sets the static scores of all three player
 * scripts to zero, so a round started from here begins at zero. The play button stores the typed
 * name, upper-cased, under the currentUsername prefs key, which the round scripts read when they
 * save a high score. It then loads scene 1, and the other button loads scene 5.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {

	public GUISkin generalSkin;
	public GUISkin buttonSkin;
	public GUISkin creditsSkin;
	public float rightMargin;
	public float leftMargin;
	public float topMargin;
	public float bottomMargin;
	public string username = "Name";
	public AudioClip sound;
	public PlayerScript playerscript;
	public PlayerScript2 playerscript2;
	public PlayerScript3 playerscript3;

	public void Start () {

		leftMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0,0)).x;
		topMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y;
		bottomMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y;
	}

	public void Update () {
	}

	public void OnGUI()
	{
		GUI.skin = generalSkin;
		// The font size is set before each label group: 1200 pixels wide gives 60 for the title
		// and 30 for the tagline.
		generalSkin.label.fontSize = Screen.width/20;


		GUI.Label(
			new Rect(
			Screen.width/7,
			Screen.height/7,
			Screen.width/2,
			Screen.height/12),
			"Top Defender");

		generalSkin.label.fontSize = Screen.width/40;

		GUI.Label(
			new Rect(
			Screen.width/4,
			Screen.height/4,
			Screen.width/2,
			Screen.height/12),
			"Are you the top defender?");



		GUI.Label(
			new Rect(
			Screen.width/1.45f,
			Screen.height/1.45f,
			Screen.width/2,
			Screen.height/12),
			"Enter Your Name Here");

		// Names the next control, the text area, so the key handling below can focus it by that
		// name.
		GUI.SetNextControlName("text");

		// Returns the edited text on each pass; the last argument caps it at 10 characters.
		username = GUI.TextArea (
			new Rect(
				Screen.width/1.45f,
				Screen.height/1.35f,
				Screen.width/3.6f,
				Screen.height/12),username,10);


		playerscript = GetComponent(typeof(PlayerScript)) as PlayerScript;
		// Reset on every GUI pass, not only once, so the scores stay at zero for as long as the
		// menu is shown.
		PlayerScript.score = 0;
		playerscript2 = GetComponent(typeof(PlayerScript2)) as PlayerScript2;
		PlayerScript2.score = 0;
		playerscript3 = GetComponent(typeof(PlayerScript3)) as PlayerScript3;
		PlayerScript3.score = 0;

		GUI.skin = buttonSkin;


		if (GUI.Button( 
			new Rect (
			Screen.width/1.34f,
			Screen.height/1.15f,
			Screen.width/6,
			Screen.height/10),
			""))
		{
			// Upper-cased here, so "abc" and "ABC" are saved as the same name.
			PlayerPrefs.SetString("currentUsername", username.ToUpper());
			Application.LoadLevel(1);

		}

		GUI.skin = creditsSkin;

		if (GUI.Button( 
			new Rect (
				Screen.width/9,
				Screen.height/1.15f,
				Screen.width/6,
				Screen.height/10),
			""))
			
		{
			Application.LoadLevel(5);
		}



		// Any key press pulls focus to the name field, and the sound plays while that field holds
		// focus.
		if (Event.current.type == EventType.KeyDown)
		{
			GUI.FocusControl("text");
			
			if (GUI.GetNameOfFocusedControl() == "text")
				audio.PlayOneShot(sound);
		}

	}
}
