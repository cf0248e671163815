using UnityEngine;

// The level's state: the kills, and whether the game is paused or the player dead.
public class GameController : MonoBehaviour
{
	public static int score;
	public static bool isPause;
	public static bool isPlayerDead;
}
