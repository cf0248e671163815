using UnityEngine;

// The keyboard control while standing; only its enabled state is used.
public class PlayerRelativeControl : MonoBehaviour
{
}
