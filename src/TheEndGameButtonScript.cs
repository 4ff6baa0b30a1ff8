/*
 * Handles the end-game button. The first activation plays a sound and a fast press animation, then
 * asks the game controller to tell the warden. Every later activation does nothing.
 */
using UnityEngine;

/// <summary>
/// A very important button.
/// </summary>
public class TheEndGameButtonScript : MonoBehaviour {
	public AudioClip activate;

	/// <summary>
	/// Once set it stays set for the life of the scene, so the warden is told at most once.
	/// </summary>
	private bool buttonActivated = false;

	private GameObject oneHundredPrisonersLogicController;

	private GameObject buttonObject;

	float animationSpeed = 10f;

	void Awake () {
		oneHundredPrisonersLogicController = GameObject.FindGameObjectWithTag ("OneHundredPrisonersLogicController");
		if (!oneHundredPrisonersLogicController) {
			Debug.LogError("EndGameButton:: Can't find OneHundredPrisonersLogicController!");
		}
		
		// The press animation plays on this separate tagged object. The sound plays on this
		// object.
		buttonObject = GameObject.FindGameObjectWithTag ("EndGameButton");
		if (!buttonObject) {
			Debug.LogError("EndGameButton:: Cannot find button!");
		}
	}

	
	void Update () {
 	
	}

	public void activateButton(){
		
		if(!buttonActivated) {//If the button has not been activated yet.
			gameObject.audio.clip = activate;
			gameObject.audio.Play ();
			buttonActivated = true;

			buttonObject.animation["ActivateButton"].speed = animationSpeed;
			buttonObject.animation.Play("ActivateButton");

			// The controller checks whether every prisoner has visited and shows the matching
			// result.
			oneHundredPrisonersLogicController.GetComponent<OneHundredPrisonersScript>().tellWarden();
			
		}
	}
}
