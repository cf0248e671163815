using UnityEngine;

// The gun in hand: FireButton and FireButton2 spend its rounds and tell it to fire.
public class Gun : MonoBehaviour
{
	public static int currentRounds;
	public bool fire;
	public bool reloading;
	public string gunName;
}
