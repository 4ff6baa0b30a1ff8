/*
 * Hides the system cursor and draws a texture centred on the screen as the aiming mark.
 */
using UnityEngine;

/// <summary>
/// What I'm looking at!
/// </summary>
public class Crosshair : MonoBehaviour {
	public Texture2D crosshairTexture;
    Rect position;

    bool displayCrosshair = true;

	void Start () {
		Screen.showCursor = false;
	}

    void Update()
    {
        // The rect is rebuilt every frame, so it follows screen size changes. For example, a
        // 1920-wide screen and a 32-wide texture give x = 944.
        position = new Rect((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2, crosshairTexture.width, crosshairTexture.height);
    }
    
    void OnGUI()
    {
        if (displayCrosshair)
        {
            GUI.DrawTexture(position, crosshairTexture);
        }
    }
}
