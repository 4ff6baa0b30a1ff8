using UnityEngine;

public class ResultsScreenScript : MonoBehaviour {

	private string currentString;

	private bool drawResults = false;
	// Use this for initialization
	void Start () {
		currentString = "<default>";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setString(string newString){
		currentString = newString;
	}

	/// <summary>
	/// Shows the results.
	/// </summary>
	public void showResults(){
		drawResults = true;
	}

	/// <summary>
	/// Hides the results.
	/// </summary>
	public void hideTheResults(){
		drawResults = false;
	}

	void OnGUI () {


		if (drawResults) {

			// The box is 512 by 128 and centred on the screen.
			GUI.TextArea(new Rect ((Screen.width/2)-256, (Screen.height/2)-64, 512, 128), currentString);
		}
	}
}
