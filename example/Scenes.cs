/*
 * Builds each scene in code when Engine.Load calls Build with a build index, after the scene's
 * lists are cleared, so each object and component made here joins the new scene. Scene 0 is a
 * camera and the menu, scenes 1 to 4 are a player, enemies, a wall, the menu and a fire button,
 * and scene 5 is the helicopter cutscene. Every field the behaviours read is filled here, before
 * any frame can call their Awake or Start.
 */
using System.Linq;
using UnityEngine;

// The game's scenes by build index, built in code with blank art: textures, clips and
// styles that carry only their names.
public static class Scenes
{
	public static void Build(int level)
	{
		// Any index other than 0 to 5 builds nothing and leaves an empty scene.
		if (level == 0)
		{
			MainCamera();
			Menu();
		}
		else if (level >= 1 && level <= 4) Level(level);
		else if (level == 5) Cutscene();
	}

	/// <summary>
	/// Camera.main finds only an enabled, active camera with this tag; its transform stays at the
	/// origin facing +z, so aiming rays run along the z axis where the enemies and the wall stand.
	/// </summary>
	static void MainCamera() => new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

	static GameObject Inactive(string name)
	{
		var obj = new GameObject(name);
		// Build runs outside a frame, so this prints no active line; SetActive calls made inside
		// frames do print.
		obj.SetActive(false);
		return obj;
	}

	/// <summary>
	/// The styles are named by index, style0 to style34, so each drawn line shows which custom
	/// style was used.
	/// </summary>
	static GUISkin Skin() => new GUISkin { customStyles = Enumerable.Range(0, 35).Select(i => new GUIStyle { name = "style" + i }).ToArray() };

	static void Menu()
	{
		var musicOff = Inactive("MusicOff");
		var menu = new GameObject("MainMenu");
		menu.AddComponent<AudioSource>();
		var ui = menu.AddComponent<MainMenuUI>();
		ui.mySkin = Skin();
		ui.mainMenuBG = new Texture { name = "mainMenuBG" };
		ui.helpText = new Texture { name = "helpText" };
		ui.musicOff = musicOff;
		ui.btn_click = new AudioClip { name = "btn_click" };
	}

	static void Enemy(string name, float z, GameObject group)
	{
		// The tag matches the name; the capsule's default radius of 0.5 makes a ray from the
		// origin enter at z minus 0.5, as at 4.5 for the enemy at 5.
		var enemy = new GameObject(name) { tag = name };
		enemy.transform.position = new Vector3(0f, 0f, z);
		// Parenting ties the enemy's activeInHierarchy to its group, so an inactive group hides it
		// from rays and frames.
		enemy.transform.parent = group.transform;
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<Animation>();
		if (name == "Enemy") enemy.AddComponent<PatrolJavaScript>();
	}

	// FireButton in 1 and 3, FireButton2 in 2 and 4; both read the same fields.
	static void Level(int level)
	{
		MainCamera();
		var player = new GameObject("PlayerSolider");
		player.AddComponent<Animation>();
		var stand = player.AddComponent<PlayerRelativeControl>();
		var standTouch = player.AddComponent<JoystickTouchJS>();
		var move = player.AddComponent<PlayerJS>();
		var crouch = player.AddComponent<PlayerRelativeControl2>();
		var crouchTouch = player.AddComponent<JoystickTouchJS2>();
		var move2 = player.AddComponent<PlayerJS2>();
		crouch.enabled = crouchTouch.enabled = move2.enabled = false;
		var guns = player.AddComponent<GunManager>();
		guns.currentGun = player.AddComponent<Gun>();
		guns.currentGun.gunName = "M4";
		new GameObject("PlayerAimPoint");
		new GameObject("HeroCharacter");

		var enemies = new GameObject("Enemies");
		Enemy("Enemy_Static", 5f, enemies);
		Enemy("Enemy", 10f, enemies);
		Enemy("Enemy_Sniper", 15f, enemies);
		// A second Enemy at 20 waits in this inactive group until something activates it.
		var enemiesIns = Inactive("Enemies_Ins");
		Enemy("Enemy", 20f, enemiesIns);
		// A plain Collider keeps radius 0.5, so a shot along z meets the wall at 29.5.
		var wall = new GameObject("Wall") { tag = "Wood" };
		wall.transform.position = new Vector3(0f, 0f, 30f);
		wall.AddComponent<Collider>();
		Menu();

		var fire = new GameObject("FireButton");
		fire.AddComponent<AudioSource>();
		// Dynamic lets the assignments below bind at run time to whichever of the two types was
		// added, since both have these field names.
		dynamic f = level % 2 == 1 ? fire.AddComponent<FireButton>() : fire.AddComponent<FireButton2>();
		f.shootTexture = (GUITexture)fire.GetComponent(typeof(GUITexture));
		f.weaponSystem = guns;
		f.GunFire = Inactive("GunFire");
		f.Stand_Collider = new GameObject("Stand_Collider");
		f.Crouch_Collider = Inactive("Crouch_Collider");
		f.Stand_Button = stand;
		f.Crouch_Button = crouch;
		f.StandTouch_Button = standTouch;
		f.CrouchTouch_Button = crouchTouch;
		f.MovePlayer = move;
		f.MovePlayer2 = move2;
		f.Enemies = enemies;
		f.Enemies_Ins = enemiesIns;
		f.myskin = Skin();
		f.FiringSound = new AudioClip { name = "FiringSound" };
		f.Reload_sound = new AudioClip { name = "Reload_sound" };
		f.metalSound = new AudioClip { name = "metalSound" };
		f.WoodSound = new AudioClip { name = "WoodSound" };
		f.ConcreteSound = new AudioClip { name = "ConcreteSound" };
		f.WaterSound = new AudioClip { name = "WaterSound" };
		f.Enemy_Die = new AudioClip { name = "Enemy_Die" };
		f.shootFrontPlayerAnim = new AnimationClip { name = "StandingShoot" };
		f.shootCrouchPlayerAnim = new AnimationClip { name = "CrouchShoot" };
		f.ReloadPlayerAnim = new AnimationClip { name = "StandingReloadM4" };
		// These are inactive, and Instantiate copies activeSelf, so their clones start inactive
		// too.
		f.prefebDirt = Inactive("Dirt");
		f.prefabmetal = Inactive("Metal");
		f.prefabwood = Inactive("Wood");
		f.prefabconcrete = Inactive("Concrete");
		f.prefabwater = Inactive("Water");
		f.Blood_effectPrefab = Inactive("Blood");
		f.enemyRegdollPrefab = Inactive("Ragdoll");
	}

	static void Cutscene()
	{
		var heli = new GameObject("Heli");
		var parachute = heli.AddComponent<Parachute_anim>();
		parachute.Start_Anim = heli.AddComponent<HeliAnim>();
		parachute.Parachute_cam = Inactive("Parachute_cam");
		parachute.Parachute_cam.AddComponent<Camera>();
		parachute.Heli_destroy = new GameObject("Heli_destroy");
		parachute.Pehla_HeliDestroy = new GameObject("Pehla_HeliDestroy");
		parachute.Bomb1 = new GameObject("Bomb1");
		parachute.Bomb1.transform.position = new Vector3(12f, 3f, 40f);
		parachute.Explosion_Prefab = Inactive("Explosion");
	}
}
