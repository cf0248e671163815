using UnityEngine;

// The player's movement while crouched; only its enabled state is used.
public class PlayerJS2 : MonoBehaviour
{
}
