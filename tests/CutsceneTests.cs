/*
 * Plays level 5 over time and checks the lines printed: the cut just after 16 seconds, the
 * explosion at Bomb1 by 18, and then the load of scene 0 with its menu button.
 */
using Xunit;

public class CutsceneTests : Play
{
	[Fact]
	public void The_cutscene_cuts_at_16_explodes_at_18_and_returns_to_the_menu()
	{
		Assert.Equal(new[] { "level 5" }, Run("load 5", "wait 15.9"));
		Assert.Equal(new[] { "enabled HeliAnim on Heli False", "active Parachute_cam True", "destroy Pehla_HeliDestroy" }, Run("wait 0.2"));
		Assert.Equal(new[] { "new Explosion(Clone) at (12, 3, 40)", "active Heli_destroy False" }, Run("wait 2"));
		var lines = Run("wait 0.5", "show");
		Assert.Equal(new[] { "indicator Large", "indicator start", "level 0" }, lines[..3]);
		Assert.Contains("button style1 (422.4, 240, 448, 56)", lines);
	}
}
