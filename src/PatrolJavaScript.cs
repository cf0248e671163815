using UnityEngine;

// An enemy's patrol; FireButton switches it off when the enemy is shot.
public class PatrolJavaScript : MonoBehaviour
{
}
