using UnityEngine;

public class TurnEndAllowerScript : MonoBehaviour {

	private GameObject oneHundredPrisonersLogicController;

	void Awake () {
		//Get access to controller that will receive turn ends.
		oneHundredPrisonersLogicController = GameObject.FindGameObjectWithTag ("OneHundredPrisonersLogicController");
		if (!oneHundredPrisonersLogicController) {
			Debug.LogError("TurnEndAllower:: Can't find OneHundredPrisonersLogicController!");
		}
	}
	void OnTriggerEnter(Collider other){//Do this when the object this script is attached to is collided with.

		// Entering this trigger lets the turn end later; it does not end the turn by itself.
		if (other.gameObject.CompareTag ("Player")){//If that object was the player.

			oneHundredPrisonersLogicController.GetComponent<OneHundredPrisonersScript>().allowPlayerToEndTurn();
		}
	}
}
