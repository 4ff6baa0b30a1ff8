/*
 * Keeps the on/off state of the room's light. Each change plays a switch sound and the switch
 * animation, enables or disables the Light component and swaps the bulb material. Prisoner logic
 * and the player both change the state through toggleLight or setLightState, and read it with
 * isLightOn.
 */
using UnityEngine;

/// <summary>
/// A simple yet important switch.  Also the Edison bulb.
/// </summary>
public class TheLightSwitchScript : MonoBehaviour {//controls for light switch
    public AudioClip switchUp;
    public AudioClip switchDown;

    private GameObject switchObject;
    
    private GameObject lightObject;
	
	private GameObject edisonLightObject;

    /// <summary>
    /// Starts true only so that the toggle in Awake can turn it off.
    /// </summary>
    private bool lightOn = true;
	
	float animationSpeed = 10f;

    void Awake()
    {
        switchObject = GameObject.FindGameObjectWithTag("Switch");
        lightObject = GameObject.FindGameObjectWithTag("TheLight");
		edisonLightObject = GameObject.FindGameObjectWithTag("TheEdisonLight");
        if (!switchObject)
        {
            Debug.LogError("SwitchObject:: Cannot find switch!");
        }

        if (!lightObject)
        {
            Debug.LogError("SwitchObject:: Cannot find light!");
        }
		
		if (!edisonLightObject)
        {
            Debug.LogError("SwitchObject:: Cannot find edison light!");
        }
        
		// Sets the speed once so the switch animation is ready before the first toggle.
		switchObject.animation["ToggleSwitch"].speed = animationSpeed;
		
		// Toggling from on makes the scene start dark, running the full off path with its sound
		// and animation.
		toggleLight();//toggle light to get initial state as desired.

    }
    
    void Update()
    {
	
	}

    public void toggleLight()
    {
        
        if(lightOn)
        {
			//toggle to off
				setLightState(false);
        }else {
			
			//toggle to on
			setLightState(true);
        }
    }
    
    /// <summary>
    /// There is no check for an unchanged state, so setting the same value again replays the sound
    /// and animation.
    /// </summary>
    public void setLightState( bool newState){
        lightOn = newState;
        
        if(lightOn)//on
        {

            gameObject.audio.clip = switchUp;
            gameObject.audio.Play();

            //animate switch
            switchObject.animation["ToggleSwitch"].speed = -animationSpeed;
			
			//enable light
			lightObject.GetComponent<Light>().enabled = true;
			edisonLightObject.GetComponent<EdisonLightScript>().setLightIllumination(true);
        
        }else {

            gameObject.audio.clip = switchDown;
            gameObject.audio.Play();

            switchObject.animation["ToggleSwitch"].speed = animationSpeed;
			
			lightObject.GetComponent<Light>().enabled = false;
			edisonLightObject.GetComponent<EdisonLightScript>().setLightIllumination(false);
        }
        
        
        // Play comes after the speed is set, so it uses the direction chosen above.
        switchObject.animation.Play("ToggleSwitch");

    }
    
    /// <summary>
    /// Returns the stored flag, not the Light component's enabled state.
    /// </summary>
    public bool isLightOn()
    {
        return lightOn;
    }
        
}
