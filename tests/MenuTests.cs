/*
 * Drives the main menu through text commands and checks the lines the game prints, the draw calls
 * in Engine.drawn and the values kept in PlayerPrefs. Each test starts from Play's constructor,
 * which resets the shared statics, turns sound on and starts the game, and Run returns only the
 * lines printed by its own batch. Touches aim at button centres, found from each drawn rectangle
 * as x plus half the width and y plus half the height.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 0 at 1280 x 800; the points are the centres of MainMenuUI's buttons.
public class MenuTests : Play
{
	/// <summary>
	/// Listed in draw order, not screen order: style2 at y 400 comes before style3 at y 320. Play's
	/// centre is 422.4 + 224 = 646.4 by 240 + 28 = 268, hence "touch 646 268".
	/// </summary>
	static readonly string[] MainMenu = { "texture mainMenuBG (0, 0, 1280, 800)", "box style5 (204.8, 144, 896, 560)",
		"button style1 (422.4, 240, 448, 56)", "button style2 (422.4, 400, 448, 56)", "button style3 (422.4, 320, 448, 56)",
		"button style4 (422.4, 480, 448, 56)", "button style6 (422.4, 560, 448, 56)" };

	[Fact]
	public void Sound_is_on_and_saved_unless_it_was_off()
	{
		// An empty value counts as neither on nor off, so loading the menu should store "True".
		PlayerPrefs.SetString("Sound Status", "");
		Run("load 0");
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		// The saved file holds one key and value per line, separated by a tab.
		Assert.Contains("Sound Status\tTrue", File.ReadAllLines("PlayerPrefs.txt"));
		PlayerPrefs.SetString("Sound Status", "False");
		Run("load 0");
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
	}

	[Fact]
	public void Play_and_level_2_start_the_indicator_and_load_their_level()
	{
		Assert.Equal(new[] { "indicator Large", "indicator start", "level 1", "sound btn_click" }, Run("touch 646 268"));
		Assert.Equal("60", Ammo);
		// Skip(1) drops the first printed line, which comes from reloading the menu, and keeps
		// only the level 2 button's output.
		Assert.Equal(new[] { "indicator Large", "indicator start", "level 2", "sound btn_click" }, Run("load 0", "touch 646 588").Skip(1));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Settings_switch_music_and_sound_and_go_back()
	{
		// An empty value means the first music press at y 388 stores "True" and the second stores
		// "False".
		PlayerPrefs.SetString("Music On", "");
		Run("touch 646 348", "wait 0.02");
		Assert.Equal(new[] { "button style16 (422.4, 360, 448, 56)", "button style18 (422.4, 280, 448, 56)", "button style20 (422.4, 440, 448, 56)" },
			Engine.drawn.Where(d => d.StartsWith("button")));
		Assert.Equal(new[] { "sound btn_click" }, Run("touch 646 388"));
		Assert.Equal("True", PlayerPrefs.GetString("Music On"));
		Assert.Equal(new[] { "active MusicOff True", "sound btn_click" }, Run("touch 646 388"));
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));
		// Turning sound off prints nothing, because that press is already silent. Turning it back
		// on prints a click.
		Assert.Empty(Run("touch 646 308"));
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
		Assert.Equal(new[] { "sound btn_click" }, Run("touch 646 308"));
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Run("touch 646 468", "wait 0.02");
		Assert.Equal(MainMenu, Engine.drawn);
	}

	[Fact]
	public void Settings_are_there_when_the_program_starts_again()
	{
		// A fresh working directory gives the child process its own saved settings file.
		var folder = Directory.CreateTempSubdirectory().FullName;
		string Start(string input)
		{
			var start = new ProcessStartInfo("dotnet", typeof(Commands).Assembly.Location)
				{ WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
			using var process = Process.Start(start);
			process.StandardInput.Write(input);
			// Closing stdin ends the input, so the child can finish and ReadToEnd returns.
			process.StandardInput.Close();
			return process.StandardOutput.ReadToEnd();
		}
		Start("touch 646 348\ntouch 646 388\ntouch 646 308\n");
		// After a restart, the sound button at y 280 is drawn as style19, which shows that the
		// "off" setting was read back.
		Assert.Contains("button style19 (422.4, 280, 448, 56)", Start("touch 646 348\nwait 0.02\nshow\n"));
	}

	[Fact]
	public void More_apps_opens_the_store_page_and_the_menu_stays()
	{
		Assert.Equal(new[] { "url https://play.google.com/store/apps/developer?id=Example+Studio", "sound btn_click" }, Run("touch 646 428"));
		Run("wait 0.02");
		Assert.Equal(MainMenu, Engine.drawn);
	}

	[Fact]
	public void Help_fills_the_screen_until_the_next_key_or_touch()
	{
		Run("touch 646 508", "wait 0.02");
		Assert.Equal(new[] { "texture helpText (0, 0, 1280, 800)" }, Engine.drawn);
		Assert.Equal(new[] { "log Help ---", "sound btn_click" }, Run("key A"));
		Run("wait 0.02");
		Assert.Equal(MainMenu, Engine.drawn);
		Run("touch 646 508", "wait 0.02");
		// A touch anywhere, even away from every button, closes help.
		Assert.Contains("sound btn_click", Run("touch 5 5", "wait 0.02"));
		Assert.Equal(MainMenu, Engine.drawn);
	}

	[Fact]
	public void Escape_opens_the_exit_prompt_alone_and_closes_it()
	{
		var prompt = new[] { "texture mainMenuBG (0, 0, 1280, 800)", "box style21 (204.8, 96, 896, 600)",
			"button style23 (422.4, 320, 448, 56)", "button style22 (422.4, 416, 448, 56)" };
		Assert.Equal(new[] { "sound btn_click" }, Run("key Escape"));
		Assert.Equal(prompt, Engine.drawn);
		Run("key Escape");
		Assert.Equal(MainMenu, Engine.drawn);
		// y 444 is the centre of style22, which closes the prompt and returns to the menu.
		Run("key Escape", "touch 646 444", "wait 0.02");
		Assert.Equal(MainMenu, Engine.drawn);
		Run("load 1", "key Escape");
		// In level 1, the prompt is only the first four draws, because the level draws more after
		// it.
		Assert.Equal(prompt, Engine.drawn.Take(4));
		// y 348 is the centre of style23, which quits.
		Assert.Equal(new[] { "quit", "sound btn_click" }, Run("touch 646 348"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Sound_off_silences_every_click()
	{
		PlayerPrefs.SetString("Sound Status", "False");
		Assert.DoesNotContain(Run("load 0", "touch 646 348", "touch 646 388", "touch 646 468", "touch 646 508", "key A", "key Escape", "touch 646 444"),
			l => l.StartsWith("sound"));
	}

	[Fact]
	public void A_touch_off_every_button_does_nothing()
	{
		Assert.Empty(Run("touch 100 100"));
		Assert.Equal(MainMenu, Engine.drawn);
		Run("touch 646 348");
		Assert.Empty(Run("touch 100 100"));
		Assert.Equal("button style20 (422.4, 440, 448, 56)", Engine.drawn.Last());
		Run("key Escape");
		Assert.Empty(Run("touch 100 100"));
		Assert.Equal("button style22 (422.4, 416, 448, 56)", Engine.drawn.Last());
	}

	[Fact]
	public void The_start_answers_a_line_it_cannot_read_in_one_line()
	{
		// A misspelt command produces exactly one reply line.
		Assert.Equal(new[] { "can't read: laod 1" }, Run("laod 1"));
	}
}
