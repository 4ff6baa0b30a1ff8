/*
 * Runs the cell door's open and close sequence, each playing its own sound clip over one shared
 * "DoorOpen" animation. Closing runs that animation backwards. The doorClosed flag guards both
 * directions, so the controller can call openDoor every frame of the player's turn and the door
 * still opens only once.
 */
using UnityEngine;

///<summary>
/// The big red doors of Rikers
///</summary>
public class CellDoorScript : MonoBehaviour
{
    public AudioClip doorOpen;
    public AudioClip doorClose;

    public bool doorClosed = true;

    /// <summary>
    /// Closing uses the negative of this value.
    /// </summary>
    float animationSpeed = 0.5f;


	void Start ()
    {
	
	}
    
    void Update()
    {
	
	}

    /// <summary>
    /// Flips the door to whichever state it is not in now.
    /// </summary>
    public void activateDoor(){
        if (doorClosed)
        {
            openDoor();
        }
        else
        {
            closeDoor();
        }
    }

    public void openDoor()
    {
        // Repeated calls while the door is already open leave the sound and animation alone.
        if (doorClosed)
        {
            gameObject.audio.clip = doorOpen;
            gameObject.audio.Play();
            gameObject.animation["DoorOpen"].speed = animationSpeed;
            gameObject.animation.Play("DoorOpen");
            doorClosed = false;
        }
    }

    public void closeDoor()
    {
        if (!doorClosed)
        {
            gameObject.audio.clip = doorClose;
            gameObject.audio.Play();
            // Closing replays the opening clip in reverse: a speed of -0.5 with time set to the
            // clip's length runs it from the open pose back to the start.
            gameObject.animation["DoorOpen"].speed = -animationSpeed;
            gameObject.animation["DoorOpen"].time = gameObject.animation["DoorOpen"].length;
            gameObject.animation.Play("DoorOpen");
            doorClosed = true;
        }
    }
}
