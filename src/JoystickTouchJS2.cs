using UnityEngine;

// The touch joystick while crouched; only its enabled state is used.
public class JoystickTouchJS2 : MonoBehaviour
{
}
