using UnityEngine;

// The touch joystick while standing; only its enabled state is used.
public class JoystickTouchJS : MonoBehaviour
{
}
