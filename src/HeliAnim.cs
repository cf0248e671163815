using UnityEngine;

// The cutscene's helicopter animation; Parachute_anim switches it off at the cut.
public class HeliAnim : MonoBehaviour
{
}
