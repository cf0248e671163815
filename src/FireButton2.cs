/*
 * Drives the player's shooting from the X key in the Windows editor, or from touches on other
 * platforms. Each shot takes one round from both bulletCount and Gun.currentRounds, plays a
 * throttled fire sound, raycasts from the screen centre in checkHit and passes the fire flag to
 * weaponSystem's current gun. Reloading sets the static dontPlayIdleAnimation lock, which also
 * blocks firing; Invoke timers later refill rounds and lift it. checkHit picks effect, sound, kill
 * and score by the hit collider's tag. OnGUI draws the ammo count, a stand/crouch toggle and a
 * reload button.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class FireButton2: MonoBehaviour {

	/// <summary>
	/// Receives the per-shot fire flag; its current gun's reloading state and name are copied back
	/// here.
	/// </summary>
	public GunManager weaponSystem;
	/// <summary>
	/// Muzzle effect object, shown while a shot is taken and hidden on release, on an empty gun or
	/// when no touch fires.
	/// </summary>
	public GameObject GunFire;
	bool firing = false;
	/// <summary>
	/// Starts at 0 and is only ever lowered in the firing code, so firing comes out true on every
	/// shot.
	/// </summary>
	float firingTimer;
	public float idleTimer;
	public bool fire;
	public bool aim;
	public bool reloading;
	public string currentWeaponName;
	public int currentWeapon;
	public AnimationClip Death_Animation;
	int touchCount;

	// IPhone Firing Texture

	bool istexFire = true; 
	/// <summary>
	/// Touch target for firing on non-editor platforms; Start zeroes its transform so only the
	/// pixelInset set in Update gives its size.
	/// </summary>
	public GUITexture shootTexture;
	float SW = Screen.width;
	float SH = Screen.height;
	Rect rectFire;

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

	public float native_width = 1280;
	public float native_height = 800;

	RaycastHit hit;
	public GameObject player;
	/// <summary>
	/// True only in a mobile frame that fired a shot, false in one that did not.
	/// </summary>
	public static bool fireSelected = false;
	public bool startFireSound;
	public int enemyPower = 10;
    /// <summary>
    /// True during frames with a shot taken, cleared when X is released or no touch fires.
    /// </summary>
    public static bool fireClicked;
	
	// For Instantiate Enemy RagDoll

	public GameObject enemyRegdollPrefab;
	public GameObject Blood_effectPrefab;
	/// <summary>
	/// Cleared after each fire sound and set again 0.1 s later, so sound plays at most about ten
	/// times a second.
	/// </summary>
	bool playFireSound = true;
	bool instRagDoll = true;
	/// <summary>
	/// Cleared by a scored kill and set 2 s later, so kills in that window die but add no score.
	/// </summary>
	bool Score_Add = true; 
	public GameObject Enemies;
	public GameObject Enemies_Ins;

	// For Crouch and Stand

	public PlayerRelativeControl Stand_Button;
	public PlayerRelativeControl2 Crouch_Button;
	public JoystickTouchJS StandTouch_Button;
	public JoystickTouchJS2 CrouchTouch_Button;
	
	public PlayerJS MovePlayer;
	public PlayerJS2 MovePlayer2;

	public GameObject Crouch_Collider;
	public GameObject Stand_Collider;

	public int bulletCapacity = 10;
	/// <summary>
	/// Static, so it is shared by every instance of this class; Start copies it into
	/// Gun.currentRounds, so the first magazine holds 60 and each refill gives bulletCapacity (10
	/// by default).
	/// </summary>
	public static int bulletCount = 60;
	public static bool aimSelected = true;

	
	// For Sound

	bool reloadSound = true;
	public AudioClip empty_sound;
	public AudioClip Reload_sound;
	public AudioClip FiringSound;

	// For Idle lock 

	public static bool dontPlayIdleAnimation = false;



	// For Custom GUI 
	
	public GUISkin myskin;

/////////////////////////////////////////////////////////////// Start ///////////////////////////////////////////////
	
	void Start () {

		// The static lock may still be set from an earlier scene, so it is cleared before any
		// firing check.
		dontPlayIdleAnimation = false;

		shootTexture.transform.position = new Vector3(0, 0, 0);
		shootTexture.transform.localScale = new Vector3(0, 0, 0);
		// Only the Windows editor uses the mouse-and-key controls; other platforms enable the
		// touch joystick and its move script.
		if(Application.platform == RuntimePlatform.WindowsEditor)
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

		Stand_Collider.SetActive(true);

		unlockIdleAnimation();

		Gun.currentRounds = bulletCount;
		idleTimer = 0;
		aim = false;
		reloading = false;
		startFireSound = true;

		// Touch positions count from the bottom-left, so at 1280x800 this covers x 1049.6–1254.4
		// and y 608–672 from the bottom.
		rectFire = new Rect((Screen.width*0.82f),(Screen.height*0.76f),(Screen.width*0.16f),(Screen.height*0.08f));

		// GUI Texture Position Live
		float Pos_Width = Screen.width*0.8f;
		// pixelInset returns a Rect copy, so each field is changed on a local copy and written
		// back. The height uses Screen.width, so the inset is square.
		Rect inset = guiTexture.pixelInset;
		inset.x = Pos_Width;
		guiTexture.pixelInset = inset;
		float Pos_Height = (Screen.height*0.1f);
		inset = guiTexture.pixelInset;
		inset.y = Pos_Height;
		guiTexture.pixelInset = inset;

		// GUI Texture Scale Live
		float Scale_width = (Screen.width*0.1f);
		inset = guiTexture.pixelInset;
		inset.width = Scale_width;
		guiTexture.pixelInset = inset;
		float Scale_height = (Screen.width*0.1f);
		inset = guiTexture.pixelInset;
		inset.height = Scale_height;
		guiTexture.pixelInset = inset;

		// Layer 20 places the reload and shoot clips above the default layer, so they override
		// other clips playing on lower layers.
		GameObject.Find("PlayerSolider").animation[ReloadPlayerAnim.name].layer = 20;
		if(Crouch_Button.enabled || CrouchTouch_Button.enabled) GameObject.Find("PlayerSolider").animation[shootCrouchPlayerAnim.name].layer = 20;
		else GameObject.Find("PlayerSolider").animation[shootFrontPlayerAnim.name].layer = 20;

	}
	
	void Update () {
	
		// Recomputed every frame so it follows resolution changes. At 1280x800 it sits at x
		// 1054.72, y 32, and is 204.8 by 64 pixels.
		shootTexture.pixelInset = new Rect((Screen.width - (Screen.width*0.16f * 1.1f)),(Screen.height*0.04f), (Screen.width*0.16f), (Screen.height*0.08f));

		// For Firing Texture PC
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			// An empty gun calls Reload every frame; Reload queues its timers only once per
			// refill.
			if(Gun.currentRounds <= 0)
			{
				lockIdleAnimation();
				Reload();
				GunFire.SetActiveRecursively(false);
			}

			if (Input.GetKey(KeyCode.X))
			{
				// The reload lock doubles as a firing lock, so no round is spent between a reload
				// and the unlock 3 s later.
				if(dontPlayIdleAnimation == false && Gun.currentRounds > 0)
				{
					// One round per frame while X is held: at 60 fps a 10-round magazine empties
					// in 10 frames.
					bulletCount--;
					Gun.currentRounds--;
					
					//For FireSound

					if(playFireSound == true)
					{
						// Sound is on only when the saved preference string equals "True".
						if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(FiringSound);
						playFireSound = false;
						Invoke("playFireSoundTrue", 0.1f);
					}
					
					checkHit();
					if (Crouch_Button.enabled || CrouchTouch_Button.enabled) GameObject.Find("PlayerSolider").animation[shootCrouchPlayerAnim.name].layer = 20;
					else GameObject.Find("PlayerSolider").animation[shootFrontPlayerAnim.name].layer = 20;
					
					fire = true;
					fireClicked = true;
					GunFire.SetActiveRecursively(true);
					idleTimer += Time.deltaTime;
					
					// fire was just set true, so this branch is always taken and idleTimer ends at
					// 0.
					if (aim == true || fire == true) {
						firingTimer -= Time.deltaTime;
						idleTimer = 0;
					}
					else firingTimer = 0.3f;
					
					firing = !(firingTimer > 0) && fire;
					
					// fireClicked was set true above, so this only guards against a missing
					// current gun.
					if(fireClicked){
						if(weaponSystem.currentGun != null){
							weaponSystem.currentGun.fire = firing;
							reloading = weaponSystem.currentGun.reloading;
							currentWeaponName = weaponSystem.currentGun.gunName;
							currentWeapon = weaponSystem.currentWeapon;
						}
					}
				}
				
			}
			else
			{
				// Releasing X clears every fire flag, so the gun stops at once.
				fireClicked = false;
				fire = false;
				firing = false;
				GunFire.SetActiveRecursively(false);
			}
		}
		else
		{
			// For Mobile IPhone and Android
			
			for(int i=0; i < Input.touchCount; i++)
			{
				// Only touches inside shootTexture arm a shot this frame.
				if(shootTexture.HitTest(Input.GetTouch(i).position))
				{
					istexFire = false;

					// An empty gun here triggers a reload instead of a shot.
					if(Gun.currentRounds <= 0)
					{
						lockIdleAnimation();
						Reload();
						GunFire.SetActiveRecursively(false);
					}
				}
			}
			
			// istexFire goes back to true after each shot, or while firing is locked or the gun is
			// empty, and is cleared again by a touch, so a held touch fires once per frame.
			if(istexFire == false)
			{
				if(dontPlayIdleAnimation == false && Gun.currentRounds > 0)
				{
					bulletCount--;
					Gun.currentRounds--;
					
					//For FireSound
					
					if(playFireSound == true)
					{
						if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(FiringSound);
						playFireSound = false;
						Invoke("playFireSoundTrue", 0.1f);
					}
					

					istexFire = true;
					fireSelected = true;
					if (Crouch_Button.enabled || CrouchTouch_Button.enabled) GameObject.Find("PlayerSolider").animation[shootCrouchPlayerAnim.name].layer = 20;
					else GameObject.Find("PlayerSolider").animation[shootFrontPlayerAnim.name].layer = 20;
					
					fireClicked = true;
					fire = true;
					GunFire.SetActiveRecursively(true);
					checkHit();
					idleTimer += Time.deltaTime;
					GunFire.SetActiveRecursively(true);
					
					if (aim == true || fire == true) {
						firingTimer -= Time.deltaTime;
						idleTimer = 0;
					}
					else firingTimer = 0.3f;
					
					firing = !(firingTimer > 0) && fire;
					
					if(weaponSystem.currentGun != null){
						weaponSystem.currentGun.fire = firing;
						reloading = weaponSystem.currentGun.reloading;
						currentWeaponName = weaponSystem.currentGun.gunName;
						currentWeapon = weaponSystem.currentWeapon;
					}
				}
				else istexFire = true;
			}
			else
			{
				fireSelected = false;
				fireClicked = false;
				fire = false;
				firing = false;
				GunFire.SetActive(false);
			}
			
		}

		// Each frame on the scene at build index 4, Enemies_Ins is activated once no active
		// CapsuleCollider is left under Enemies.
		if (Application.loadedLevel == 4)
		{
			if(Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0)Enemies_Ins.SetActive(true);
		}

		// This runs after the firing code, so a touch in rectFire arms a shot that is taken in the
		// next frame.
		for(int i=0; i < Input.touchCount; i++)
		{
			if(rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
			{
				istexFire = false;
			}
		}

		// V and C only switch the editor stance flags, which pick the crouch or standing shoot
		// clip; colliders and move scripts are left as they are.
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

	// Reload runs on every frame B is held, and schedules one ammo refill and unlock a reload.
	if (Input.GetKey(KeyCode.B))
		{
		lockIdleAnimation();
		Reload();
		}
	}
	
	/// <summary>
	/// Can be called every frame from a held key, an empty gun or the GUI button.
	/// </summary>
	public void Reload()
	{
		print("reload played");
		GameObject.Find("PlayerSolider").animation.CrossFade("StandingReloadM4", 0.5f, PlayMode.StopAll);
		// reloadSound stays false until reloadAmmo runs, so repeated calls play the reload sound
		// once per refill.
		if(PlayerPrefs.GetString("Sound Status") == "True" && reloadSound)audio.PlayOneShot(Reload_sound, 2.0f);
		// Ammo comes back at 2.5 s, but firing stays blocked until the lock lifts at 3 s. Calls
		// made while a refill waits queue nothing more, and a new reload drops the last unlock.
		if(!IsInvoking("reloadAmmo"))
		{
			CancelInvoke("unlockIdleAnimation");
			Invoke("unlockIdleAnimation", 3);
			Invoke("reloadAmmo", 2.5f);
		}
		reloadSound = false;
	}
	

	
	void lockIdleAnimation()
	{
		dontPlayIdleAnimation = true;
	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the unlock timer without a compile
	/// error.
	/// </summary>
	void unlockIdleAnimation()
	{
		dontPlayIdleAnimation = false;
	}
	
	
	
	/// <summary>
	/// Called by name through Invoke 2.5 s after a reload. It sets both counters to bulletCapacity
	/// rather than adding to them, so leftover rounds are not kept.
	/// </summary>
	public void reloadAmmo()
	{
	    Gun.currentRounds = bulletCapacity;
		bulletCount = bulletCapacity;
		reloadSound = true;
	}
	
	void OnGUI(){
		
		// While paused or dead, neither the ammo label nor any button is drawn.
		if(GameController.isPause || GameController.isPlayerDead)return;
		// Font size tracks screen width: 1280 wide gives 32.
		myskin.customStyles[12].fontSize = Screen.width / 40;
		GUI.Label(new Rect((Screen.width*0.84f), (Screen.height*0.045f), (Screen.width*0.2f), (Screen.height*0.2f)), bulletCount.ToString(), myskin.customStyles[12]);
		// The touch stance flag picks which button style is shown. A press swaps the joystick, the
		// move script and the active collider together, so only one stance set is live.
		if(StandTouch_Button.enabled)
		{
			if(GUI.Button(new Rect((Screen.width*0.006f), (Screen.height * 0.36f), (Screen.width*0.045f), (Screen.height*0.16f)), string.Empty, myskin.customStyles[6]))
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
		else
		{
			if(GUI.Button(new Rect((Screen.width*0.006f), (Screen.height * 0.36f), (Screen.width*0.045f), (Screen.height*0.16f)), string.Empty, myskin.customStyles[5]))
			{
				StandTouch_Button.enabled = true;
				MovePlayer.enabled = true;

				CrouchTouch_Button.enabled = false;
				MovePlayer2.enabled = false;

				Stand_Collider.SetActive(true);
				Crouch_Collider.SetActive(false);
			
				GameObject.Find("PlayerSolider").animation.CrossFade("StandingAim", 0.5f, PlayMode.StopAll);
			}
		}

		// Locks firing before Reload, as the key and empty-gun paths do.
		if(GUI.Button(new Rect((Screen.width - (Screen.width*0.16f * 1.1f)),(Screen.height - (Screen.height*0.24f)), (Screen.width*0.16f), (Screen.height*0.08f)), string.Empty, myskin.customStyles[7]))
		{
			lockIdleAnimation();
			Reload();
		}
		
		// Screen-to-design ratios: at 1920x1200 against 1280x800 both are 1.5. The matrix is
		// assigned after this call's controls are drawn.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); //Factor in the ratios into the scaling matrix
	}

	public void checkHit()
	{
		// The ray goes through the viewport centre, where the crosshair would be.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		GameObject Player = GameObject.Find("HeroCharacter");
		// hit still holds the previous raycast here, so these editor debug lines show the last
		// hit, not this one.
		Vector3 Incidence = hit.point - Player.transform.position;
		Vector3 reflection = Vector3.Reflect(Incidence, hit.normal);
		Debug.DrawLine(Player.transform.position, hit.point, Color.red);
		Debug.DrawRay(hit.point, reflection, Color.green);	

/////////////////////////////////////////////////////////////// Raycast // Hit Detection ////////////////////////////////////////////////////////////		
		if (Physics.Raycast(ray, out hit))
		{
			print(hit.collider.tag);
		
/////////////////////////////////////////////////////////////// Dirt ////////////////////////////////////////////////////////////		
			if (hit.collider.tag == "Dirt")
			{
			GameObject instance = (GameObject)Instantiate(prefebDirt, hit.point, transform.rotation);
			if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(metalSound, 20);
			Destroy(instance, 0.25f);
			}

/////////////////////////////////////////////////////////////// Enemy ////////////////////////////////////////////////////////////

			if (hit.collider.tag == "Enemy")
			{
				// The enemy is kept for 4 s so the death clip can play. Its PatrolJavaScript is
				// disabled so it stops patrolling, and untagged, it is not killed or scored again.
				hit.collider.gameObject.animation.Play("soldierDieFront", PlayMode.StopAll);

				((PatrolJavaScript)hit.collider.gameObject.GetComponent(typeof(PatrolJavaScript))).enabled = false;
				// Destroy is deferred to the end of the frame, so the object can still be untagged
				// on the next line.
				Destroy (hit.collider.gameObject, 4);
				hit.collider.gameObject.tag = "Untagged";

			   //Score
				if (Score_Add)
				{
					GameController.score += 1;
					GameObject instance = (GameObject)Instantiate(Blood_effectPrefab, hit.point, transform.rotation);
					Destroy(instance, 0.25f);
			
					if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(Enemy_Die, 20);
					resetScore_Flag();
					Invoke("setScore_Flag", 2); 
				}
    		}

/////////////////////////////////////////////////////////////// Enemy_Sniper ////////////////////////////////////////////////////////////

			if (hit.collider.tag == "Enemy_Sniper")
			{
				// Sniper enemies are replaced at once by a ragdoll instead of playing a death
				// clip.
				Sniper_Enemy ();
				if (Score_Add)
				{
					GameController.score += 1;
					GameObject instance = (GameObject)Instantiate(Blood_effectPrefab, hit.point, transform.rotation);
					Destroy(instance, 0.25f);
					
					if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(Enemy_Die, 20);
					resetScore_Flag();
					Invoke("setScore_Flag", 2); 
				}
			}

/////////////////////////////////////////////////////////////// Enemy_Static ////////////////////////////////////////////////////////////

			if (hit.collider.tag == "Enemy_Static")
			{
				// Same as Enemy, but with no patrol script to disable.
				hit.collider.gameObject.animation.Play("soldierDieFront", PlayMode.StopAll);
				Destroy (hit.collider.gameObject, 4);
				hit.collider.gameObject.tag = "Untagged";
				
				//Score
				if (Score_Add)
				{
					GameController.score += 1;
					GameObject instance = (GameObject)Instantiate(Blood_effectPrefab, hit.point, transform.rotation);
					Destroy(instance, 0.25f);
					
					if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(Enemy_Die, 20);
					resetScore_Flag();
					Invoke("setScore_Flag", 2); 
				}
			}
/////////////////////////////////////////////////////////////// Metal ////////////////////////////////////////////////////////////

			if (hit.collider.tag == "Metal" || hit.collider.tag == "Wall")
			{
				GameObject instance = (GameObject)Instantiate(prefabmetal, hit.point, transform.rotation);
				if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(metalSound, 20);
				
				Destroy(instance, 0.25f);
			}


/////////////////////////////////////////////////////////////// Wood ////////////////////////////////////////////////////////////
			
			if (hit.collider.tag == "Wood")
			{
				GameObject instance = (GameObject)Instantiate(prefabwood, hit.point, transform.rotation);
				if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(WoodSound, 20);
				Destroy(instance, 0.25f);
			}
		
/////////////////////////////////////////////////////////////// Concrete ////////////////////////////////////////////////////////////		
			
			if (hit.collider.tag == "Concrete")
			{
				GameObject instance = (GameObject)Instantiate(prefabconcrete, hit.point, transform.rotation);
				if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(ConcreteSound, 20);
				Destroy(instance, 0.25f);
			}
			
/////////////////////////////////////////////////////////////// Water ////////////////////////////////////////////////////////////		
			
			if (hit.collider.tag == "Water")
			{
				GameObject instance = (GameObject)Instantiate(prefabwater, hit.point, transform.rotation);
				if(PlayerPrefs.GetString("Sound Status") == "True")audio.PlayOneShot(WaterSound, 20);
				Destroy(instance, 0.25f);
			}

		}
	}
	
	public void Sniper_Enemy()
	{
		// Destroy waits until the end of the frame, so the collider's transform can still be read
		// for the ragdoll below.
		Destroy (hit.collider.gameObject);
		GameObject RagDoll_Enemy = null; 
		// At most one ragdoll spawns per 2 s; another sniper killed sooner vanishes with no
		// ragdoll.
		if (instRagDoll)
		{
			RagDoll_Enemy = (GameObject)Instantiate(enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
			resetFlag();
			Invoke("setFlag", 2);
		}

		// Each spawned ragdoll is removed after 5 s.
		Destroy (RagDoll_Enemy, 5);
	}

	public void StartSoundAgain ()
	{
		startFireSound = true;
	}

	/// <summary>
	/// These setters are Invoke targets called by name to restore the ragdoll, score and sound
	/// flags, so renaming them stops the flags from ever resetting.
	/// </summary>
	public void resetFlag ()
	{
		instRagDoll = false;
	}

	public void setFlag ()
	{
		instRagDoll = true;
	}

	public void resetScore_Flag ()
	{
		Score_Add = false;
	}
	
	public void setScore_Flag ()
	{
		Score_Add = true;
	}

	public void playFireSoundTrue ()
	{
		playFireSound = true;	
	}
	
}
