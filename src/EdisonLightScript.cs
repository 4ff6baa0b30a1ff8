/*
 * Swaps the bulb mesh between a lit and a dark material, starting it dark.
 */
using UnityEngine;

/// <summary>
/// Very branded Edison bulbs
/// </summary>
public class EdisonLightScript : MonoBehaviour {

	void Awake () {
        // The bulb starts dark before any Start method runs.
        setLightIllumination(false);
	}
	
	void Update () {
	
	}

    public void setLightIllumination(bool illumination)
    {
        if (illumination)
        {
            gameObject.renderer.material = illuminated;
        }
        else
        {
            gameObject.renderer.material = dark;
        }
    }

	public Material illuminated;
	public Material dark;
}
