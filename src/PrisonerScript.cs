using UnityEngine;

/// <summary>
/// How they think.
/// </summary>
public class PrisonerScript : MonoBehaviour {
	int myCount;
	bool isCollector;
	bool haveStarted = false;
	bool previousState = false;
	bool haveObservedBothLightStates = false;
	public bool shouldBeCounted = false;

	public GameObject theLightSwitchObject;

	void Awake () {
		theLightSwitchObject = GameObject.FindGameObjectWithTag ("TheLightSwitch");
		if (!theLightSwitchObject) {
			Debug.LogError("Prisoner:: Cannot find TheLightSwitch!");
		}
	}

	public static int N = 100;	
	
	public void init(int prisoner){
		// Each non-collector starts with one signal to send. The collector starts at 1 to count
		// itself, so it needs 99 signals to reach 100.
		myCount = 1;
		shouldBeCounted = false;

		// isCollector is never reset, so calling init again with a different index will not clear
		// it.
		if(prisoner == 0){
			isCollector = true;
		}
		
		haveStarted = false;
		previousState = false;
		haveObservedBothLightStates = false;
	}
	
	public bool visit(int day){
		if (!haveStarted) {
			previousState = theLightSwitchObject.GetComponent<TheLightSwitchScript>().isLightOn();
			haveStarted = true;
		}

		if(isCollector){

			if(theLightSwitchObject.GetComponent<TheLightSwitchScript>().isLightOn()){
				//If the light is on, log it.
				if(theLightSwitchObject.GetComponent<TheLightSwitchScript>().isLightOn() != previousState){
					//Only increment the count of prisoners if we haven't seen the light as on last time we visited.
					myCount++;
				}
				theLightSwitchObject.GetComponent<TheLightSwitchScript>().setLightState(false);

			}else{
				//The light is off, so turn it on.
				theLightSwitchObject.GetComponent<TheLightSwitchScript>().setLightState(true);
			}

			//Store this previous state.
			previousState = theLightSwitchObject.GetComponent<TheLightSwitchScript>().isLightOn();
			
			// True means this prisoner believes everyone has visited. For example, with myCount at
			// 100 the check matches N = 100.
			return (myCount == N);
		}
		else {
			//I am not the collector- I shall not increment the count of prisoners.

			//Did light change state since we saw it last?
			if (theLightSwitchObject.GetComponent<TheLightSwitchScript>().isLightOn() != previousState) {
				haveObservedBothLightStates = true;
			}

			//Flip light on if this is our chance!
			if(myCount>0 
			   && (!theLightSwitchObject.GetComponent<TheLightSwitchScript>().isLightOn()) 
			   && haveObservedBothLightStates)
			{
				theLightSwitchObject.GetComponent<TheLightSwitchScript>().setLightState(true);
				myCount--;
				// shouldBeCounted marks that this prisoner's single signal was sent, and it stays
				// true afterwards.
				shouldBeCounted = true;
			}

			return false;
		}
	}
}
