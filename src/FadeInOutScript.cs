using UnityEngine;

/// <summary>
/// Fade In/Out effect script.
/// </summary>
public class FadeInOutScript : MonoBehaviour {
	public Texture2D fadeTexture;
	
	private float alpha = 1f;
	
	private int fadeDirection = -1;
	private float fadeRate = 0.3f;
	
	private int drawDepth = -1000;
	
	private bool finishedPreviousFade = true;
	
	private Color tempColor;
	
	GameObject oneHundredPrisonersLogicController;

	string currentText;

	void Awake () {
		//Get access to controller that will receive turn ends.
		oneHundredPrisonersLogicController = GameObject.FindGameObjectWithTag ("OneHundredPrisonersLogicController");
		if (!oneHundredPrisonersLogicController) {
			Debug.LogError("TurnEnder:: Can't find OneHundredPrisonersLogicController!");
		}
	}
	
	void Start(){
		alpha = 1f; //the texture starts visible
		tempColor = Color.black;

		currentText = "OMG...";
	}

	void Update () {

	}
	
	/// <summary>
	/// OnGUI can run more than once per frame, so the fade advances on the Repaint event alone.
	/// </summary>
	void OnGUI() {//Fades gui alpha
		
		if(!finishedPreviousFade && Event.current.type == EventType.Repaint) {
			// At 0.3 per second a full fade from 1 to 0 takes about 3.3 seconds.
			alpha+= fadeDirection*fadeRate*Time.deltaTime; //fadeDirection = direction, fadeRate = rate it fades, deltatime ensures it fades at the same rate no matter what the frame rate is
			alpha = Mathf.Clamp01(alpha); //makes sure that the alpha of the fadetexture stays between 1 and 0
			
			// The clamp lands exactly on 0 or 1, so these equality checks do end the fade.
			if(alpha == 0f || alpha == 1f) {
				finishedPreviousFade = true;
			}
		}
		// Calls into the logic controller on every GUI pass, so that object must exist or this
		// throws.
		currentText = "Day " + (oneHundredPrisonersLogicController.GetComponent<OneHundredPrisonersScript> ().getDayNumber ());

		GUI.color = Color.white;
		GUI.TextArea (new Rect (0, 0, 128, 20), currentText);
		tempColor.a=alpha;
		GUI.color=tempColor;//color of the texture changes to black with the current alpha value
		// A very negative depth draws this texture above the other GUI, so the day label is
		// covered too while it is opaque.
		GUI.depth=drawDepth;//the fadeTexture is drawn, the rest of the GUI is drawn on top of it..in this scene the whole screen is covered with it to fade to black
		GUI.DrawTexture(new Rect(0, 0,  Screen.width, Screen.height), fadeTexture);//this is what makes the fade take effect
	}
	
	public void fadeIn(){
		finishedPreviousFade = false;
		fadeDirection=-1;
	}
	
	public void fadeOut(){
		finishedPreviousFade = false;
		fadeDirection=1;
	}

	public bool isFinishedFading(){
		return finishedPreviousFade;
	}
}
