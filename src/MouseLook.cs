/*
 * Turns mouse motion into yaw, pitch or both for the attached transform. The axes setting picks
 * the mode. Pitch is kept in a clamped field, not read back from the transform, and canLook gates
 * all input.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{

    public enum RotationAxes { MouseXAndY, MouseX, MouseY }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    float rotationY = 0F;

    /// <summary>
    /// PlayerScript toggles this through enableLook and disableLook.
    /// </summary>
    bool canLook = true;

    void Update()
    {
        if (canLook)
        {
            if (axes == RotationAxes.MouseXAndY)
            {
                // Yaw is read from the current angle and then added to, so it is not clamped.
                float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;

                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                // Clamping the running total keeps pitch within the limits, -60 to 60 degrees by
                // default, however far the mouse moves.
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                // Pitch is negated because a positive X rotation in Unity tilts the view down,
                // while moving the mouse up gives a positive axis value.
                transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
            }
            else if (axes == RotationAxes.MouseX)
            {
                // Turns relative to the current yaw, with no clamp.
                transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
            }
            else
            {
                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                // Only pitch changes here; the current yaw is kept.
                transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
            }
        }
    }

    void Start()
    {
        // Make the rigid body not change rotation
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }

    /// <summary>
    /// Enables the look of the character.
    /// </summary>
    public void enableLook()
    {
        canLook = true;
    }

    /// <summary>
    /// Disables the look of the character.
    /// </summary>
    public void disableLook()
    {
        canLook = false;
    }
}
