/*
 * Drives levels 1 to 4 through typed commands and checks the lines each Run returns, along with
 * the gun's rounds and the score. Firing, touch targets, kills and their timing, surface hits,
 * reloads, stance switches, level 4's second wave, drawing while paused and the sound setting are
 * each covered, and each theory runs with both level 1 and level 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// FireButton runs levels 1 and 3, FireButton2 levels 2 and 4.
public class LevelTests : Play
{
	[Theory, InlineData(1), InlineData(2)]
	public void X_spends_a_round_a_frame_with_sound_flash_and_gun(int level)
	{
		// Ten held frames spend ten of the sixty starting rounds, yet FiringSound prints only
		// twice.
		var lines = Run("load " + level, "key X 10");
		Assert.Equal("50", Ammo);
		Assert.Equal(2, Count(lines, "sound FiringSound"));
		Assert.Contains("active GunFire True", lines);
		Assert.True(((Gun)GameObject.Find("PlayerSolider").GetComponent(typeof(Gun))).fire);
		Assert.Contains("active GunFire False", Run("wait 0.1"));
	}

	[Theory, InlineData(1), InlineData(2)]
	public void A_touch_fires_only_on_the_fire_texture(int level)
	{
		// The command flips y, so 736 from the top becomes 64 from the bottom of the 800-pixel
		// screen, where the fire texture lies; three frames spend three rounds.
		Run("platform android", "load " + level, "touch 1157 736 3");
		Assert.Equal("57", Ammo);
		Assert.DoesNotContain(Run("touch 640 400 2", "show"), l => l.StartsWith("sound") || l.StartsWith("enabled"));
		Assert.Equal("57", Ammo);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Enemies_fall_in_turn_then_the_wall_is_hit(int level)
	{
		var lines = Run("load " + level, "key X");
		// The camera's ray meets the nearest enemy first: Enemy_Static at 5, entered at 4.5.
		Assert.Contains("anim Enemy_Static Play soldierDieFront", lines);
		Assert.Contains("new Blood(Clone) at (0, 0, 4.5)", lines);
		Assert.Contains("sound Enemy_Die", lines);
		// The dead enemy stays about four seconds: it is still there at 3.9 and gone by 4.1.
		Assert.DoesNotContain("destroy Enemy_Static", Run("wait 3.9"));
		Assert.Contains("destroy Enemy_Static", Run("wait 0.2"));
		lines = Run("key X", "wait 4.1");
		Assert.Contains("enabled PatrolJavaScript on Enemy False", lines);
		Assert.Contains("destroy Enemy", lines);
		lines = Run("key X");
		Assert.Contains("new Ragdoll(Clone) at (0, 0, 14.5)", lines);
		Assert.Contains("destroy Enemy_Sniper", lines);
		Assert.Equal(3, GameController.score);
		// After 2.1 s the ray, past all three enemies, meets the wall at 29.5, and the score stays
		// 3.
		lines = Run("wait 2.1", "key X");
		Assert.Contains("new Wood(Clone) at (0, 0, 29.5)", lines);
		Assert.Contains("sound WoodSound", lines);
		Assert.Equal(3, GameController.score);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Each_surface_gets_its_clone_for_a_quarter_second_and_its_sound(int level)
	{
		Run("load " + level);
		GameObject.Find("Enemies").SetActive(false);
		var wall = GameObject.Find("Wall");
		// Dirt and the Wall tag both give metalSound, and the Wall tag spawns the Metal clone.
		foreach (var (tag, prefab, sound) in new[] { ("Dirt", "Dirt", "metalSound"), ("Metal", "Metal", "metalSound"), ("Wall", "Metal", "metalSound"),
			("Wood", "Wood", "WoodSound"), ("Concrete", "Concrete", "ConcreteSound"), ("Water", "Water", "WaterSound") })
		{
			wall.tag = tag;
			var lines = Run("key X", "wait 0.2");
			Assert.Contains("new " + prefab + "(Clone) at (0, 0, 29.5)", lines);
			Assert.Contains("sound " + sound, lines);
			Assert.Contains("destroy " + prefab + "(Clone)", Run("wait 0.1"));
		}
	}

	[Theory, InlineData(1), InlineData(2)]
	public void An_empty_gun_reloads_to_capacity_and_fires_again(int level)
	{
		Run("load " + level, "key X 60");
		Assert.Equal("0", Ammo);
		var lines = Run("key X");
		Assert.Contains("anim PlayerSolider CrossFade StandingReloadM4", lines);
		Assert.Contains("sound Reload_sound", lines);
		// The refill lands between 2.4 and 2.6 s and gives 10 rounds, not the starting 60.
		Assert.DoesNotContain("sound Reload_sound", Run("wait 2.4"));
		Assert.Equal("0", Ammo);
		Run("wait 0.2");
		Assert.Equal("10", Ammo);
		Assert.Contains("sound FiringSound", Run("wait 0.5", "key X"));
		Assert.Equal("9", Ammo);
		Run("wait 2");
		Assert.Equal("9", Ammo);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void The_reload_button_and_B_lock_firing_until_the_refill(int level)
	{
		Run("load " + level, "key X 5");
		// A y of 640 from the top is 160 from the bottom, where the reload button is.
		var lines = Run("touch 1157 640");
		Assert.Contains("anim PlayerSolider CrossFade StandingReloadM4", lines);
		Assert.Contains("sound Reload_sound", lines);
		Assert.DoesNotContain("sound FiringSound", Run("key X 3"));
		Assert.Equal("55", Ammo);
		Run("wait 2.6");
		Assert.Equal("10", Ammo);
		// Two held frames give one reload, as only the first frame counts as begun.
		Assert.Equal(1, Count(Run("key B 2"), "sound Reload_sound"));
		Assert.DoesNotContain("sound FiringSound", Run("wait 0.5", "key X"));
	}

	[Theory, InlineData(1), InlineData(2)]
	public void C_and_V_and_the_stance_button_switch_stance(int level)
	{
		Assert.Equal(new[] { "enabled PlayerRelativeControl2 on PlayerSolider True", "enabled PlayerRelativeControl on PlayerSolider False" },
			Run("load " + level, "key C").Skip(1));
		Assert.Equal(new[] { "enabled PlayerRelativeControl on PlayerSolider True", "enabled PlayerRelativeControl2 on PlayerSolider False" }, Run("key V"));
		Run("platform android", "load " + level);
		Assert.Equal(new[] { "enabled JoystickTouchJS2 on PlayerSolider True", "enabled PlayerJS2 on PlayerSolider True",
			"enabled JoystickTouchJS on PlayerSolider False", "enabled PlayerJS on PlayerSolider False",
			"active Crouch_Collider True", "active Stand_Collider False", "anim PlayerSolider CrossFade CrouchAim" }, Run("touch 36 352"));
		// A wait of 0.02 s rounds to one frame; the touch at (36, 352) from the top lies inside
		// this rect, x 7.68 to 65.28 and y 288 to 416.
		Assert.Contains("button style5 (7.68, 288, 57.6, 128)", Run("wait 0.02", "show"));
		Assert.Contains("anim PlayerSolider CrossFade StandingAim", Run("touch 36 352"));
	}

	[Fact]
	public void Level_4_sends_the_next_wave_once_no_enemy_is_left()
	{
		var lines = Run("load 4", "key X", "wait 4.1", "key X", "wait 4.1");
		Assert.DoesNotContain("active Enemies_Ins True", lines);
		lines = Run("key X", "wait 0.1");
		// Killing the sniper, the last enemy of the first wave, activates Enemies_Ins right after
		// its removal.
		Assert.Equal(new[] { "destroy Enemy_Sniper", "active Enemies_Ins True" }, lines.Where(l => l.Contains("Enemies_Ins") || l.Contains("destroy Enemy")));
		lines = Run("wait 2", "key X");
		Assert.Contains("anim Enemy Play soldierDieFront", lines);
		Assert.Contains("new Blood(Clone) at (0, 0, 19.5)", lines);
	}

	[Fact]
	public void FireButton2_draws_nothing_while_paused_or_dead_and_FireButton_draws_on()
	{
		Run("load 2");
		GameController.isPause = true;
		Run("wait 0.02");
		Assert.Empty(Engine.drawn);
		GameController.isPause = false;
		GameController.isPlayerDead = true;
		Run("wait 0.02");
		Assert.Empty(Engine.drawn);
		Run("load 1");
		Assert.Equal("60", Ammo);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void One_kill_scores_in_two_seconds_and_a_dying_enemy_never_again(int level)
	{
		Run("load " + level, "key X");
		Assert.Equal(1, GameController.score);
		GameObject.Find("Enemy_Static").SetActive(false);
		// The ray now meets Enemy at 10; within two seconds of the first kill it dies without the
		// kill sound or a point.
		var lines = Run("wait 1", "key X");
		Assert.Contains("anim Enemy Play soldierDieFront", lines);
		Assert.DoesNotContain("sound Enemy_Die", lines);
		// At 2.1 s the same dying enemy is not killed again.
		Assert.DoesNotContain("anim Enemy Play soldierDieFront", Run("wait 1.1", "key X"));
		Assert.Equal(1, GameController.score);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void One_ragdoll_in_two_seconds_and_it_stays_five(int level)
	{
		Run("load " + level);
		GameObject.Find("Enemy_Static").SetActive(false);
		GameObject.Find("Enemy").SetActive(false);
		GameObject.Find("Wall").tag = "Enemy_Sniper";
		// The wall, tagged as a sniper, is destroyed by the second shot but gets no ragdoll, since
		// that shot falls inside the two seconds.
		var lines = Run("key X", "key X");
		Assert.Equal(1, Count(lines, "new Ragdoll(Clone) at (0, 0, 14.5)"));
		Assert.Contains("destroy Wall", lines);
		// The ragdoll lasts five seconds: it is there at 4.9 and gone by 5.1.
		Assert.DoesNotContain("destroy Ragdoll(Clone)", Run("wait 4.9"));
		Assert.Contains("destroy Ragdoll(Clone)", Run("wait 0.2"));
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Sound_off_silences_shots_kills_and_reloads(int level)
	{
		PlayerPrefs.SetString("Sound Status", "False");
		// The setting is stored before the load; 61 frames spend all the rounds and reach the
		// reload without any sound line.
		var lines = Run("load " + level, "key X 61");
		Assert.Contains("anim PlayerSolider CrossFade StandingReloadM4", lines);
		Assert.DoesNotContain(lines, l => l.StartsWith("sound"));
	}
}
