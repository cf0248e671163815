using UnityEngine;

// The player's movement while standing; only its enabled state is used.
public class PlayerJS : MonoBehaviour
{
}
