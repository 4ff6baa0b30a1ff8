using UnityEngine;

public class TurnEnderScript : MonoBehaviour {
	
	private GameObject oneHundredPrisonersLogicController;

	void Awake () {
		//Get access to controller that will receive turn ends.
		oneHundredPrisonersLogicController = GameObject.FindGameObjectWithTag ("OneHundredPrisonersLogicController");
		if (!oneHundredPrisonersLogicController) {
			Debug.LogError("TurnEnder:: Can't find OneHundredPrisonersLogicController!");
		}
	}

	void OnTriggerEnter(Collider other){//Do this when the object this script is attached to is collided with.

		// Ending is refused unless the allower trigger fired first during this turn.
		if (other.gameObject.CompareTag ("Player")){//If that object was the player.
			
			oneHundredPrisonersLogicController.GetComponent<OneHundredPrisonersScript>().tryToEndPlayersTurn();
		}
	}
}
