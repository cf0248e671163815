using UnityEngine;

// The player's weapons: the gun in hand and its index.
public class GunManager : MonoBehaviour
{
	public Gun currentGun;
	public int currentWeapon;
}
