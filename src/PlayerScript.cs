using UnityEngine;

/// <summary>
/// Move, look, and interact.
/// </summary>
public class PlayerScript : MonoBehaviour {
	private GameObject theLightSwitch;
	private GameObject theLightSwitchAngleTransform;

	private GameObject theEndGameButton;
	private GameObject theEndGameButtonAngleTransform;

	void Awake () {
		Debug.Log("Press <Space> to toggle the switches and doors, <T> to tell warden that everyone has been in the room, Press <E> to end your turn...");

		theLightSwitch = GameObject.FindGameObjectWithTag ("TheLightSwitch");
		theLightSwitchAngleTransform = GameObject.FindGameObjectWithTag ("TheLightSwitchAngleTransform");
		if (!theLightSwitch) {
			Debug.LogError("PlayerScript:: Cannot find theLightSwitch!");
		}
		if (!theLightSwitchAngleTransform) {
			Debug.LogError("PlayerScript:: Cannot find theLightSwitchAngleTransform!");
		}

		theEndGameButton = GameObject.FindGameObjectWithTag ("TheEndGameButton");
		theEndGameButtonAngleTransform = GameObject.FindGameObjectWithTag ("TheEndGameButtonAngleTransform");
		if (!theEndGameButton) {
			Debug.LogError("PlayerScript:: Cannot find theEndGameButton!");
		}
		if (!theEndGameButtonAngleTransform) {
			Debug.LogError("PlayerScript:: Cannot find theEndGameButtonAngleTransform!");
		}
	}


	void Start () {
	
	}
	
	void Update () {
	    //Key Actions
        if(Input.GetKeyUp(KeyCode.Space)){
            flipSwitch();
        }
        
        if(Input.GetKeyUp(KeyCode.Escape)){
            Application.Quit();
        }
	}

    	/// <summary>
    	/// The numbers below are distances tried in the cell. 2.15 stops the switch being toggled
    	/// from the doorway.
    	/// </summary>
    	float maxDistanceFromSwitch = 2.15f;
		//4.25 is distance to blue edge at side of cell
		//3.8 prevents you from reaching past blue edge at side of cell
		//3.0 allows easy toggling from doorway, though it's possible to toggle the light and run out before the door closes.
		//2.1 prevents freebies toggling the switch from the door
	
	float maxAngleFromSwitch = 55;
		//40 is closer than 90 degrees
		//50 works from the door

		//70 allows you to cheat the light switch by just moving backwards.
		//70 side->door is allowed
		//70 door->side and closer is allowed


    private void flipSwitch(){
		{//Turn on light switch with key press, if close enough.
			//Get vector from player to switch.
			Vector3 playerToSwitchVector = theLightSwitchAngleTransform.transform.position - this.gameObject.transform.position;

			//Get player's forward vector.
			Vector3 playerForwardVector = this.gameObject.transform.forward;

			//Get the angle between player look direction and target object
			float angleFromPlayerToSwitch = Vector3.Angle(playerToSwitchVector, playerForwardVector);

				
			//Get player's distance from object.
			float distanceFromSwitch = Vector3.Distance(this.gameObject.transform.position, theLightSwitchAngleTransform.transform.position);

			//After having determined the angle, see if that angle is within a certain range.
			if (angleFromPlayerToSwitch < maxAngleFromSwitch && distanceFromSwitch < maxDistanceFromSwitch){
				Debug.Log("close: "+angleFromPlayerToSwitch+", D="+distanceFromSwitch);
				theLightSwitch.GetComponent<TheLightSwitchScript>().toggleLight();
			}else{
				Debug.Log("not close: A="+angleFromPlayerToSwitch+", D="+distanceFromSwitch);
			}
		}

		{//Activate end game button with key press, if close enough.
			//Get vector from player to end game button.
			Vector3 playerToButtonVector = theEndGameButtonAngleTransform.transform.position - this.gameObject.transform.position;
			
			//Get player's forward vector.
			Vector3 playerForwardVector = this.gameObject.transform.forward;
			
			//Get the angle between player look direction and target object
			float angleFromPlayerToButton = Vector3.Angle(playerToButtonVector, playerForwardVector);
			
			
			//Get player's distance from object.
			float distanceFromButton = Vector3.Distance(this.gameObject.transform.position, theEndGameButtonAngleTransform.transform.position);
			
			//After having determined the angle, see if that angle is within a certain range.
			if (angleFromPlayerToButton < maxAngleFromSwitch && distanceFromButton < maxDistanceFromSwitch){
				Debug.Log("close: "+angleFromPlayerToButton+", D="+distanceFromButton);
				theEndGameButton.GetComponent<TheEndGameButtonScript>().activateButton();
			}else{
				Debug.Log("not close: A="+angleFromPlayerToButton+", D="+distanceFromButton);
			}
		}
    }
	
	private void enablePlayerMovement(){
		this.gameObject.GetComponent<MouseLook>().enableLook();
	}
	
	private void disablePlayerMovement(){
		this.gameObject.GetComponent<MouseLook>().disableLook();
	}
}
