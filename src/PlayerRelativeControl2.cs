using UnityEngine;

// The keyboard control while crouched; only its enabled state is used.
public class PlayerRelativeControl2 : MonoBehaviour
{
}
