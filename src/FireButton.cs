/*
 * Runs the player's firing, reloading and stance controls each frame. In the Windows editor,
 * holding X fires; on other platforms, a touch inside shootTexture fires. Each shot lowers the
 * shared static bulletCount and Gun.currentRounds, plays a throttled sound, and calls checkHit,
 * which raycasts from the screen center to spawn impact effects or kill tagged enemies. An empty
 * gun, the B key or the on-screen button calls Reload, which sets the static dontPlayIdleAnimation
 * lock that blocks firing until a delayed unlockIdleAnimation call; reloadAmmo refills the rounds
 * just before that. Flags cleared on use and restored by Invoke callbacks limit how often sounds,
 * scoring and ragdolls can happen.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[Serializable]
public class FireButton : MonoBehaviour
{
	public GunManager weaponSystem;

	public GameObject GunFire;

	/// <summary>
	/// True only when fire is set and firingTimer is at or below zero; it is copied into
	/// currentGun.fire.
	/// </summary>
	private bool firing;

	/// <summary>
	/// Counts down by Time.deltaTime on each frame that fires.
	/// </summary>
	private float firingTimer;

	public float idleTimer;

	public bool fire;

	public bool aim;

	public bool reloading;

	public string currentWeaponName;

	public int currentWeapon;

	public AnimationClip Death_Animation;

	private int touchCount = 0;

	/// <summary>
	/// Holds one pending touch shot as a single flag, so several touches on the button still give
	/// one shot per frame.
	/// </summary>
	private bool istexFire = true;

	private float SW = Screen.width;

	private float SH = Screen.height;

	[NonSerialized]
	public static bool aimSelected = true;

	private Rect rectFire;

	[NonSerialized]
	public static int bulletCount = 60;

	public AnimationClip shootFrontPlayerAnim;

	public AnimationClip shootCrouchPlayerAnim;

	public AnimationClip ReloadPlayerAnim;

	public GameObject prefebDirt;

	public GameObject prefebBlood;

	public GameObject prefabconcrete;

	public GameObject prefabmetal;

	public GameObject prefabwood;

	public GameObject prefabwater;

	public AudioClip metalSound;

	public AudioClip ConcreteSound;

	public AudioClip WoodSound;

	public AudioClip WaterSound;

	public AudioClip Enemy_Die;

	public AudioClip FireSound;

	/// <summary>
	/// OnGUI divides the screen size by these two values to build the GUI scale; on a 1920x1200
	/// screen both factors are 1.5.
	/// </summary>
	public float native_width = 1280f;

	public float native_height = 800f;

	private RaycastHit hit;

	public GameObject player;

	[NonSerialized]
	public static bool fireSelected;

	/// <summary>
	/// Cleared when a shot plays the firing sound and restored by playFireSoundTrue 0.1 s later.
	/// Rounds are spent every frame, so at most one firing sound plays per 0.1 s.
	/// </summary>
	private bool playFireSound = true;

	public bool startFireSound;

	public int enemyPower = 10;

	[NonSerialized]
	public static bool fireClicked;

	public GameObject enemyRegdollPrefab;

	public GameObject Blood_effectPrefab;

	/// <summary>
	/// Cleared on spawning a ragdoll and restored 2 s later, so at most one ragdoll appears per 2
	/// s.
	/// </summary>
	private bool instRagDoll = true;

	/// <summary>
	/// Cleared when a kill scores and restored 2 s later. Enemies hit inside that window still die,
	/// but they add no score, blood or death sound.
	/// </summary>
	private bool Score_Add = true;

	public GameObject Enemies;

	public GameObject Enemies_Ins;

	public GameObject Crouch_Collider;

	public GameObject Stand_Collider;

	/// <summary>
	/// Cleared by Reload and restored by reloadAmmo, so repeated Reload calls during one refill
	/// play the reload sound only once.
	/// </summary>
	private bool reloadSound = true;

	/// <summary>
	/// Round count that reloadAmmo sets; it replaces the remaining rounds rather than adding to
	/// them.
	/// </summary>
	public int bulletCapacity = 10;

	public AudioClip empty_sound;

	public AudioClip Reload_sound;

	public AudioClip FiringSound;

	[NonSerialized]
	public static bool dontPlayIdleAnimation;

	public GUISkin myskin;

	public PlayerRelativeControl Stand_Button;

	public PlayerRelativeControl2 Crouch_Button;

	public JoystickTouchJS StandTouch_Button;

	public JoystickTouchJS2 CrouchTouch_Button;

	public PlayerJS MovePlayer;

	public PlayerJS2 MovePlayer2;

	public GUITexture shootTexture;

	public virtual void Start()
	{
		// With the transform at zero position and zero scale, the GUITexture is placed and sized
		// by pixelInset alone.
		shootTexture.transform.position = new Vector3(0f, 0f, 0f);
		shootTexture.transform.localScale = new Vector3(0f, 0f, 0f);

		// The editor starts with the keyboard stance component; other platforms start with the
		// standing touch and movement components.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			Stand_Button.enabled = true;
			Crouch_Button.enabled = false;
		}
		else
		{
			StandTouch_Button.enabled = true;
			CrouchTouch_Button.enabled = false;
			MovePlayer.enabled = true;
			MovePlayer2.enabled = false;
		}

		// Clears any reload lock so firing is allowed from the first frame.
		this.unlockIdleAnimation();
		Gun.currentRounds = bulletCount;
		this.idleTimer = 0f;
		this.aim = false;
		this.reloading = false;
		this.startFireSound = true;
		this.rectFire = new Rect(Screen.width * 0.82f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.height * 0.08f);
		// Rect is a struct, so each field is read, changed and written back. Width and height both
		// use Screen.width * 0.1, making the inset square: 128 px on a 1280-wide screen.
		Rect pixelInset = base.guiTexture.pixelInset;
		pixelInset.x = Screen.width * 0.8f;
		base.guiTexture.pixelInset = pixelInset;
		pixelInset = base.guiTexture.pixelInset;
		pixelInset.y = Screen.height * 0.1f;
		base.guiTexture.pixelInset = pixelInset;
		pixelInset = base.guiTexture.pixelInset;
		pixelInset.width = Screen.width * 0.1f;
		base.guiTexture.pixelInset = pixelInset;
		pixelInset = base.guiTexture.pixelInset;
		pixelInset.height = Screen.width * 0.1f;
		base.guiTexture.pixelInset = pixelInset;
		// Layer 20 lets these clips take blend weight ahead of clips on lower layers.
		GameObject.Find("PlayerSolider").animation[this.ReloadPlayerAnim.name].layer = 20;
		if (Crouch_Button.enabled || CrouchTouch_Button.enabled)
			GameObject.Find("PlayerSolider").animation[this.shootCrouchPlayerAnim.name].layer = 20;
		else
			GameObject.Find("PlayerSolider").animation[this.shootFrontPlayerAnim.name].layer = 20;
	}

	public virtual void Update()
	{
		// Recomputed every frame so the touch area follows the current resolution. On a 1280x800
		// screen: x = 1280 - 204.8 * 1.1 = 1054.72, y = 32, size 204.8 x 64.
		shootTexture.pixelInset = new Rect(Screen.width - Screen.width * 0.16f * 1.1f, Screen.height * 0.04f, Screen.width * 0.16f, Screen.height * 0.08f);
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Checked every frame whether or not X is held. The IsInvoking guard in Reload keeps
			// these repeated calls from queueing more refills.
			if (Gun.currentRounds <= 0)
			{
				this.lockIdleAnimation();
				this.Reload();
				this.GunFire.SetActiveRecursively(false);
			}
			if (Input.GetKey(KeyCode.X))
			{
				// One round is spent per frame while the key is held, so the rate depends on frame
				// rate; at 60 fps, 60 rounds last one second.
				if (!FireButton.dontPlayIdleAnimation && Gun.currentRounds > 0)
				{
					FireButton.bulletCount--;
					Gun.currentRounds--;
					if (this.playFireSound)
					{
						if (PlayerPrefs.GetString("Sound Status") == "True")
						{
							this.audio.PlayOneShot(this.FiringSound);
						}
						this.playFireSound = false;
						this.Invoke("playFireSoundTrue", 0.1f);
					}
					this.checkHit();
					if (Crouch_Button.enabled || CrouchTouch_Button.enabled)
						GameObject.Find("PlayerSolider").animation[this.shootCrouchPlayerAnim.name].layer = 20;
					else
						GameObject.Find("PlayerSolider").animation[this.shootFrontPlayerAnim.name].layer = 20;
					this.fire = true;
					FireButton.fireClicked = true;
					this.GunFire.SetActiveRecursively(true);
					this.idleTimer += Time.deltaTime;
					if (this.aim || this.fire)
					{
						this.firingTimer -= Time.deltaTime;
						this.idleTimer = 0f;
					}
					else
					{
						this.firingTimer = 0.3f;
					}
					// firingTimer starts at 0, so the first firing frame takes it below zero and
					// firing is true from the first shot on.
					this.firing = (!(this.firingTimer > 0f) && this.fire);
					// Passes the firing state to the current gun and reads back its reloading
					// state, name and index.
					if (FireButton.fireClicked && this.weaponSystem.currentGun != null)
					{
						this.weaponSystem.currentGun.fire = this.firing;
						this.reloading = this.weaponSystem.currentGun.reloading;
						this.currentWeaponName = this.weaponSystem.currentGun.gunName;
						this.currentWeapon = this.weaponSystem.currentWeapon;
					}
				}
			}
			else
			{
				// Releasing the key ends firing at once and hides the muzzle flash.
				FireButton.fireClicked = false;
				this.fire = false;
				this.firing = false;
				this.GunFire.SetActiveRecursively(false);
			}
		}
		else
		{
			// Only touches that hit the texture count; touches elsewhere on the screen leave the
			// pending shot unset.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (this.shootTexture.HitTest(Input.GetTouch(i).position))
				{
					// Here false means a shot is wanted. It goes back to true once a shot is taken,
					// or dropped while firing is locked or the gun is empty.
					this.istexFire = false;
					if (Gun.currentRounds <= 0)
					{
						this.lockIdleAnimation();
						this.Reload();
						this.GunFire.SetActiveRecursively(false);
					}
				}
			}
			// Touch shots repeat each frame the button stays pressed, just as the held key does.
			if (this.istexFire == false)
			{
				if (!FireButton.dontPlayIdleAnimation && Gun.currentRounds > 0)
				{
					FireButton.bulletCount--;
					Gun.currentRounds--;
					if (this.playFireSound)
					{
						if (PlayerPrefs.GetString("Sound Status") == "True")
						{
							this.audio.PlayOneShot(this.FiringSound);
						}
						this.playFireSound = false;
						this.Invoke("playFireSoundTrue", 0.1f);
					}
					this.istexFire = true;
					FireButton.fireSelected = true;
					if (Crouch_Button.enabled || CrouchTouch_Button.enabled)
						GameObject.Find("PlayerSolider").animation[this.shootCrouchPlayerAnim.name].layer = 20;
					else
						GameObject.Find("PlayerSolider").animation[this.shootFrontPlayerAnim.name].layer = 20;
					FireButton.fireClicked = true;
					this.fire = true;
					this.GunFire.SetActiveRecursively(true);
					this.checkHit();
					this.idleTimer += Time.deltaTime;
					this.GunFire.SetActiveRecursively(true);
					if (this.aim || this.fire)
					{
						this.firingTimer -= Time.deltaTime;
						this.idleTimer = 0f;
					}
					else
					{
						this.firingTimer = 0.3f;
					}
					this.firing = (!(this.firingTimer > 0f) && this.fire);
					// Unlike the editor path, fireClicked has just been set, so only the null
					// check guards this update.
					if (this.weaponSystem.currentGun != null)
					{
						this.weaponSystem.currentGun.fire = this.firing;
						this.reloading = this.weaponSystem.currentGun.reloading;
						this.currentWeaponName = this.weaponSystem.currentGun.gunName;
						this.currentWeapon = this.weaponSystem.currentWeapon;
					}
				}
				else
				{
					this.istexFire = true;
				}
			}
			else
			{
				// With no touch shot pending, all firing flags are cleared and the flash is
				// hidden.
				FireButton.fireSelected = false;
				FireButton.fireClicked = false;
				this.fire = false;
				this.firing = false;
				GunFire.SetActive(false);
			}
		}
		// Only in the scene with build index 4: once no CapsuleCollider remains under Enemies,
		// Enemies_Ins is activated. The check is repeated every frame.
		if (Application.loadedLevel == 4 && (Enemies.GetComponentsInChildren(typeof(CapsuleCollider))).Length == 0)
			Enemies_Ins.SetActive(true);
		// V and C switch the editor stance components only; they do not swap colliders or play
		// stance animations as OnGUI does.
		if (Input.GetKey(KeyCode.V))
		{
			Stand_Button.enabled = true;
			Crouch_Button.enabled = false;
		}
		if (Input.GetKey(KeyCode.C))
		{
			Crouch_Button.enabled = true;
			Stand_Button.enabled = false;

		}
		if (Input.GetKey(KeyCode.B))
		{
			lockIdleAnimation();
			Reload();
		}
	}

	/// <summary>
	/// Each call restarts the reload crossfade and stops all other clips, even while an earlier
	/// reload is still pending.
	/// </summary>
	public virtual void Reload()
	{
		MonoBehaviour.print("reload played");
		GameObject.Find("PlayerSolider").animation.CrossFade("StandingReloadM4", 0.5f, PlayMode.StopAll);
		if (PlayerPrefs.GetString("Sound Status") == "True" && this.reloadSound)
		{
			this.audio.PlayOneShot(this.Reload_sound, 2f);
		}
		// The rounds refill at 2.5 s but firing unlocks at 3 s, so the full count shows 0.5 s
		// before shots resume. Calls made while a refill waits queue nothing more, and a new
		// reload drops the last one's unlock.
		if (!this.IsInvoking("reloadAmmo"))
		{
			this.CancelInvoke("unlockIdleAnimation");
			this.Invoke("unlockIdleAnimation", 3f);
			this.Invoke("reloadAmmo", 2.5f);
		}
		this.reloadSound = false;
	}

	private void lockIdleAnimation()
	{
		FireButton.dontPlayIdleAnimation = true;
	}

	private void unlockIdleAnimation()
	{
		FireButton.dontPlayIdleAnimation = false;
	}

	/// <summary>
	/// With 3 rounds left and a capacity of 10, both counts become 10.
	/// </summary>
	public virtual void reloadAmmo()
	{
		Gun.currentRounds = this.bulletCapacity;
		FireButton.bulletCount = this.bulletCapacity;
		this.reloadSound = true;
	}

	public virtual void OnGUI()
	{
		// The font scales with screen width: 1280 / 40 = 32 pt.
		this.myskin.customStyles[12].fontSize = Screen.width / 40;
		GUI.Label(new Rect(Screen.width * 0.84f, Screen.height * 0.045f, Screen.width * 0.2f, Screen.height * 0.2f), FireButton.bulletCount.ToString(), this.myskin.customStyles[12]);
		// One button toggles stance. Its style shows the target stance, and pressing it swaps the
		// touch and movement components, the active collider and the aim animation.
		if (StandTouch_Button.enabled)
		{
			if (GUI.Button(new Rect(Screen.width * 0.006f, Screen.height * 0.36f, Screen.width * 0.045f, Screen.height * 0.16f), string.Empty, this.myskin.customStyles[6]))
			{
				CrouchTouch_Button.enabled = true;
				MovePlayer2.enabled = true;
				StandTouch_Button.enabled = false;
				MovePlayer.enabled = false;
				Crouch_Collider.SetActive(true);
				Stand_Collider.SetActive(false);
				GameObject.Find("PlayerSolider").animation.CrossFade("CrouchAim", 0.5f, PlayMode.StopAll);
			}

		}
		else if (GUI.Button(new Rect(Screen.width * 0.006f, Screen.height * 0.36f, Screen.width * 0.045f, Screen.height * 0.16f), string.Empty, this.myskin.customStyles[5]))
		{
			StandTouch_Button.enabled = true;
			MovePlayer.enabled = true;
			CrouchTouch_Button.enabled = false;
			MovePlayer2.enabled = false;
			Stand_Collider.SetActive(true);
			Crouch_Collider.SetActive(false);
			GameObject.Find("PlayerSolider").animation.CrossFade("StandingAim", 0.5f, PlayMode.StopAll);
		}

		// This is the on-screen reload button; it follows the same lock-then-reload order as the B
		// key.
		if (GUI.Button(new Rect(Screen.width - Screen.width * 0.16f * 1.1f, Screen.height - Screen.height * 0.24f, Screen.width * 0.16f, Screen.height * 0.08f), string.Empty, this.myskin.customStyles[7]))
		{
			lockIdleAnimation();
			Reload();
		}
		// On a 1920x1200 screen, rx and ry are both 1.5. The matrix is set after the controls
		// above are drawn, so it does not scale them.
		float rx = Screen.width / this.native_width;
		float ry = Screen.height / this.native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(rx, ry, 1f));
	}

	public virtual void checkHit()
	{
		// Aims through the viewport center, which makes the shot follow the main camera rather
		// than the gun.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
		GameObject aimPoint = GameObject.Find("PlayerAimPoint");
		// Until the Raycast below runs, hit still holds the previous shot's result, so these debug
		// lines show the last hit.
		Vector3 direction = this.hit.point - aimPoint.transform.position;
		Vector3 reflection = Vector3.Reflect(direction, this.hit.normal);
		Debug.DrawLine(aimPoint.transform.position, this.hit.point, Color.red);
		Debug.DrawRay(this.hit.point, reflection, Color.green);
		if (Physics.Raycast(ray, out this.hit))
		{
			MonoBehaviour.print(this.hit.collider.tag);
			// Each surface tag spawns its impact prefab at the hit point and removes it after 0.25
			// s.
			if (this.hit.collider.tag == "Dirt")
			{
				GameObject instance = (GameObject)UnityEngine.Object.Instantiate(this.prefebDirt, this.hit.point, base.transform.rotation);
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					this.audio.PlayOneShot(this.metalSound, 20f);
				}
				UnityEngine.Object.Destroy(instance, 0.25f);
			}
			if (this.hit.collider.tag == "Metal" || this.hit.collider.tag == "Wall")
			{
				GameObject instance = (GameObject)UnityEngine.Object.Instantiate(this.prefabmetal, this.hit.point, base.transform.rotation);
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					this.audio.PlayOneShot(this.metalSound, 20f);
				}
				UnityEngine.Object.Destroy(instance, 0.25f);
			}
			if (this.hit.collider.tag == "Wood")
			{
				GameObject instance = (GameObject)UnityEngine.Object.Instantiate(this.prefabwood, this.hit.point, base.transform.rotation);
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					this.audio.PlayOneShot(this.WoodSound, 20f);
				}
				UnityEngine.Object.Destroy(instance, 0.25f);
			}
			if (this.hit.collider.tag == "Concrete")
			{
				GameObject instance = (GameObject)UnityEngine.Object.Instantiate(this.prefabconcrete, this.hit.point, base.transform.rotation);
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					this.audio.PlayOneShot(this.ConcreteSound, 20f);
				}
				UnityEngine.Object.Destroy(instance, 0.25f);
			}
			if (this.hit.collider.tag == "Water")
			{
				GameObject instance = (GameObject)UnityEngine.Object.Instantiate(this.prefabwater, this.hit.point, base.transform.rotation);
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					this.audio.PlayOneShot(this.WaterSound, 20f);
				}
				UnityEngine.Object.Destroy(instance, 0.25f);
			}
			// Disabling PatrolJavaScript stops the enemy moving while its death clip plays.
			if (this.hit.collider.tag == "Enemy")
			{
				this.hit.collider.gameObject.animation.Play("soldierDieFront", PlayMode.StopAll);
				(this.hit.collider.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;
				// The 4 s delay lets the death clip play before removal. Untagged, the body still
				// stops shots but is not killed or scored again.
				UnityEngine.Object.Destroy(this.hit.collider.gameObject, 4f);
				this.hit.collider.gameObject.tag = "Untagged";
				// Scoring, blood and the death sound happen only outside the 2 s window.
				if (this.Score_Add)
				{
					GameController.score++;
					// Play General Blood Effect
					var blood_Particle = (GameObject)UnityEngine.Object.Instantiate(this.Blood_effectPrefab, hit.point, transform.rotation);
					UnityEngine.Object.Destroy(blood_Particle,0.25f);
					if (PlayerPrefs.GetString("Sound Status") == "True")
					{
						this.audio.PlayOneShot(this.Enemy_Die, 20f);
					}
					this.resetScore_Flag();
					this.Invoke("setScore_Flag", 2f);
				}
			}
			// Sniper enemies are replaced by a ragdoll instead of playing a death clip.
			if (this.hit.collider.tag == "Enemy_Sniper")
			{
				this.Sniper_Enemy();
				if (this.Score_Add)
				{
					GameController.score++;
					// Play General Blood Effect
					var blood_Particle = (GameObject)UnityEngine.Object.Instantiate(this.Blood_effectPrefab, hit.point, transform.rotation);
					UnityEngine.Object.Destroy(blood_Particle, 0.25f);
					if (PlayerPrefs.GetString("Sound Status") == "True")
					{
						this.audio.PlayOneShot(this.Enemy_Die, 20f);
					}
					this.resetScore_Flag();
					this.Invoke("setScore_Flag", 2f);
				}
			}
			// This matches the Enemy case, except that no patrol component is disabled.
			if (this.hit.collider.tag == "Enemy_Static")
			{
				this.hit.collider.gameObject.animation.Play("soldierDieFront", PlayMode.StopAll);
				UnityEngine.Object.Destroy(this.hit.collider.gameObject, 4f);
				this.hit.collider.gameObject.tag = "Untagged";
				if (this.Score_Add)
				{
					GameController.score++;
					// Play General Blood Effect
					var blood_Particle = (GameObject)UnityEngine.Object.Instantiate(this.Blood_effectPrefab, hit.point, transform.rotation);
					UnityEngine.Object.Destroy(blood_Particle, 0.25f);
					if (PlayerPrefs.GetString("Sound Status") == "True")
					{
						this.audio.PlayOneShot(this.Enemy_Die, 20f);
					}
					this.resetScore_Flag();
					this.Invoke("setScore_Flag", 2f);
				}
			}
		}
	}

	public virtual void Sniper_Enemy()
	{
		// Destroy takes effect at the end of the frame, so hit.collider is still readable below
		// for the ragdoll's rotation.
		UnityEngine.Object.Destroy(this.hit.collider.gameObject);
		GameObject RagDoll_Enemy = null;
		if (this.instRagDoll)
		{
			// The ragdoll is placed at the hit point with the enemy's rotation and removed after 5
			// s.
			RagDoll_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.enemyRegdollPrefab, this.hit.point, this.hit.collider.gameObject.transform.rotation);
			this.resetFlag();
			this.Invoke("setFlag", 2f);
		}
		UnityEngine.Object.Destroy(RagDoll_Enemy, 5f);
	}

	public virtual void StartSoundAgain()
	{
		this.startFireSound = true;
	}

	/// <summary>
	/// resetFlag and setFlag are paired through Invoke, 2 s apart, to throttle ragdolls.
	/// </summary>
	public virtual void resetFlag()
	{
		this.instRagDoll = false;
	}

	public virtual void setFlag()
	{
		this.instRagDoll = true;
	}

	/// <summary>
	/// Paired with setScore_Flag through a 2 s Invoke to throttle scoring.
	/// </summary>
	public virtual void resetScore_Flag()
	{
		this.Score_Add = false;
	}

	public virtual void setScore_Flag()
	{
		this.Score_Add = true;
	}

	/// <summary>
	/// Invoked 0.1 s after a firing sound plays, which allows the next firing sound.
	/// </summary>
	public virtual void playFireSoundTrue()
	{
		this.playFireSound = true;
	}

}
