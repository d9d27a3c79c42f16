/*
 * Each test feeds typed commands through Program.Run and checks what the frames left in
 * Engine.log, Engine.drawn, Engine.objects and the static settings. All of that state is static
 * and shared, so parallel runs are turned off and the constructor resets part of it before each
 * test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds a level with the example host and drives it by typed commands, as a player would.
public class GameTests
{
	/// <summary>
	/// Four directories above the test binaries, where the Data folder that the levels read from
	/// lies.
	/// </summary>
	private static readonly string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));

	/// <summary>
	/// xUnit makes a new instance per test, so this runs before each one; other statics such as
	/// Time.timeScale carry over from the previous test.
	/// </summary>
	public GameTests()
	{
		Application.dataPath = root + "Data";
		Engine.log.Clear();
		Engine.held.Clear();
		Engine.quit = false;
	}

	private static void Run(params string[] commands) => Array.ForEach(commands, c => Program.Run(c));

	private static void Start(int level)
	{
		Levels.Load(level);
		// One frame, so that Start has run and OnGUI has filled Engine.drawn before any assertion.
		Run("frames");
	}

	private static bool Drawn(string text) => Engine.drawn.Exists(d => d.text == text);

	private static string Hud => Engine.drawn.Find(d => d.kind == "label").text;

	private static void Click(string button)
	{
		// Single throws unless the button was drawn exactly once in the last frame; one unit
		// inside its top-left corner lies within Rect.Contains.
		Rect rect = Engine.drawn.Single(d => d.kind == "button" && d.text == button).rect;
		Run($"click {rect.x + 1} {rect.y + 1}");
	}

	private static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	private static Collider ColliderOf(string name) => (Collider)Find(name).GetComponent(typeof(Collider));

	[Fact]
	public void Splash_screens_put_their_images_on_their_materials()
	{
		Start(0);
		Run("frames");
		Assert.Contains("texture Splash1 splash1.jpg", Engine.log);
		Assert.Contains("texture Splash2 splash2.jpg", Engine.log);
	}

	[Fact]
	public void An_image_that_cannot_be_loaded_destroys_its_object()
	{
		Start(2);
		// A fresh folder under the temp path that does not exist, so every file read from it
		// fails.
		Application.dataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Data");
		Run("mouse Logo enter");
		Assert.Contains("destroy Logo", Engine.log);
		Start(0);
		Run("frames");
		Assert.Contains("destroy Splash1", Engine.log);
		Assert.Contains("destroy Splash2", Engine.log);
		Start(2);
		Run("frames");
		// dataPath still points at the missing folder, so the rebuilt Logo is destroyed again.
		Assert.Null(Find("Logo"));
	}

	[Fact]
	public void Fog_thickens_each_frame_and_past_a_quarter_opens_the_main_menu()
	{
		Start(0);
		Assert.Equal(-0.099f, RenderSettings.fogDensity, 4);
		// Counting the frame of Start, 349 frames keep level 0 and the 350th loads the main menu.
		Run("frames 348");
		Assert.Equal(0, Application.loadedLevel);
		Run("frames");
		Assert.Contains("load level 2", Engine.log);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Main_menu_restores_play_sets_graphics_and_quits()
	{
		// Set to the paused values first, so the assertion after Start shows the menu restoring
		// them.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Screen.showCursor = false;
		Start(2);
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && Screen.showCursor);
		Click("Change Graphics Quality");
		// Skip(2) passes over the first two buttons drawn.
		Assert.Equal(new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic", "1024x768", "1280x1024", "1920x1080", "1280x800" },
			Engine.drawn.Where(d => d.kind == "button").Skip(2).Take(10).Select(d => d.text));
		Click("Beautiful");
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		Click("1920x1080");
		Assert.Contains("resolution 1920x1080 fullscreen", Engine.log);
		Run("press escape", "frames");
		Assert.False(Drawn("Settings"));
		Click("Change Graphics Quality");
		Click("Change Graphics Quality");
		Assert.False(Drawn("Settings"));
		Click("Quit Game");
		Assert.Equal(new[] { $"open file:///{root}Data/../play.url", $"open file:///{root}Data/../fscommand/wgame.exe", "quit" }, Engine.log.TakeLast(3));
	}

	[Fact]
	public void Logo_button_opens_the_website()
	{
		Start(2);
		// The logo button's text is a single space; with its rect at (0, 0, 209, 90) the click
		// lands at (1, 1).
		Click(" ");
		Assert.Equal(new Rect(0, 0, 209, 90), Engine.drawn.Single(d => d.kind == "button" && d.text == " ").rect);
		Assert.Contains($"open file:///{root}Data/../website.url", Engine.log);
	}

	[Fact]
	public void Mesh_logo_shows_its_images_by_pointer_and_opens_the_website()
	{
		Start(2);
		Run("frames 2");
		// The log was cleared in the constructor, so these are all the lines of the three frames
		// run so far.
		Assert.Equal(new[] { "texture Logo logo_a.png", "texture Logo logo_na.png" }, Engine.log);
		Run("mouse Logo enter");
		Assert.Equal("texture Logo logo_a.png", Engine.log.Last());
		Run("mouse Logo exit");
		Assert.Equal("texture Logo logo_na.png", Engine.log.Last());
		Run("mouse Logo up");
		Assert.Equal($"open file:///{root}Data/../website.url", Engine.log.Last());
	}

	[Fact]
	public void Arrow_keys_push_the_marble_along_world_axes()
	{
		Start(3);
		Run("hold up", "hold down", "hold left");
		// Clearing before the fourth hold leaves only the frame in which all four keys are held,
		// with one push for each.
		Engine.log.Clear();
		Run("hold right");
		Assert.Equal(new[] { "force Marble (0, 0, 6)", "force Marble (0, 0, -6)", "force Marble (-6, 0, 0)", "force Marble (6, 0, 0)" }, Engine.log);
	}

	[Fact]
	public void Space_pushes_the_marble_up_each_press_even_in_the_air()
	{
		Start(3);
		// Each press lasts one frame, so two presses give two upward pushes and the frame between
		// them gives none.
		Run("press space", "frames", "press space");
		Assert.Equal(new[] { "force Marble (0, 5, 0)", "force Marble (0, 5, 0)" }, Engine.log);
	}

	[Fact]
	public void Collecting_every_crystal_wins_and_next_level_loads_level_four()
	{
		// Loaded without a frame, so the touch command's frame is the first one and runs Start.
		Levels.Load(3);
		Run("touch Crystal1");
		Assert.Equal(" Level-1 Found crystals: 1/3", Hud);
		// Sent directly, with no frame: the repeat is ignored by the used flag, and the crate's
		// collider, having no MarbleControl, collects nothing.
		Engine.Send(Find("Crystal2"), "OnTriggerEnter", ColliderOf("Marble"));
		Engine.Send(Find("Crystal2"), "OnTriggerEnter", ColliderOf("Marble"));
		Engine.Send(Find("Crystal3"), "OnTriggerEnter", ColliderOf("Crate"));
		Run("frames");
		Assert.Equal(" Level-1 Found crystals: 2/3", Hud);
		Assert.Equal(new[] { "sound enter", "destroy Crystal1", "sound enter", "destroy Crystal2" }, Engine.log);
		Assert.False(Drawn("You Won!"));
		Run("touch Crystal3");
		Assert.True(Drawn("You Won!") && Time.timeScale == 0 && Screen.showCursor);
		Click("Restart Level");
		Assert.Equal("load level 3", Engine.log.Last());
		Start(3);
		Run("touch Crystal1", "touch Crystal2", "touch Crystal3");
		Click("Next Level");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void Losing_stops_time_and_try_again_reloads_the_level()
	{
		Start(3);
		Run("touch Hole");
		Assert.True(Drawn("You Lost!") && Time.timeScale == 0 && Screen.showCursor);
		Click("Try again");
		Run("frames");
		Assert.Equal(" Level-1 Found crystals: 0/3", Hud);
		Assert.False(Drawn("You Lost!"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Final_level_counts_its_crystals_and_congratulates_back_to_the_menu()
	{
		Start(4);
		Run("touch Crystal1", "touch Crystal2");
		Assert.Equal(" Level-2 Found crystals: 2/2", Hud);
		Assert.True(Drawn("Congratulations!!!"));
		Click("Main Menu");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Hazards_end_the_game_for_the_marble_alone()
	{
		Start(3);
		// The crate in the hole changes nothing: no state change and no log line.
		Engine.Send(Find("Hole"), "OnTriggerEnter", ColliderOf("Crate"));
		Run("frames");
		Assert.Equal(0, MarbleGame.gameState);
		Assert.Empty(Engine.log);
		Run("touch Hole");
		Assert.Equal(new[] { "sound over" }, Engine.log);
		Assert.Equal(1, MarbleGame.gameState);
		Start(4);
		Run("touch Hole");
		Assert.True(MarbleGameEnd.gameState == 1 && Drawn("You Lost!"));
	}

	[Fact]
	public void A_mine_set_off_by_anything_becomes_its_explosion()
	{
		Start(3);
		Engine.Send(Find("Mine"), "OnTriggerEnter", ColliderOf("Crate"));
		Run("frames");
		Assert.Null(Find("Mine"));
		// The prefab is out of Engine.objects, so this finds the copy, placed at the mine's
		// position.
		Assert.Equal("(3, 0, 0)", Find("Explosion").transform.position.ToString());
		Assert.Contains("create Explosion", Engine.log);
	}

	[Fact]
	public void An_explosion_pushes_bodies_in_reach_emits_half_a_second_and_goes_after_one()
	{
		Start(3);
		Run("touch Mine");
		// The marble at the origin is pushed along -x, away from the mine at x 3.
		Assert.Contains("force Marble (-800, 0, 0)", Engine.log);
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("force Crate"));
		Assert.Contains("emit Explosion on", Engine.log);
		// At time scale 1 each frame adds 0.02 s, so half a second is 25 frames after the touch
		// frame: 24 leave emission on and the 25th turns it off. Engine keeps time in decimal, so
		// 25 × 0.02 meets 0.5 exactly.
		Run("frames 24");
		Assert.DoesNotContain("emit Explosion off", Engine.log);
		Run("frames");
		Assert.Equal("emit Explosion off", Engine.log.Last());
		Run("frames 24");
		Assert.NotNull(Find("Explosion"));
		Run("frames");
		Assert.Equal("destroy Explosion", Engine.log.Last());
	}

	[Fact]
	public void Only_a_clash_faster_than_two_sounds()
	{
		Start(3);
		// The clash must be faster than 2, so 2 itself stays silent.
		Run("hit Crate 2");
		Assert.Empty(Engine.log);
		Run("hit Crate 2.5");
		Assert.Equal(new[] { "sound crate" }, Engine.log);
	}

	[Fact]
	public void Escape_pauses_and_resumes_but_never_over_an_end_screen()
	{
		Start(3);
		Run("press escape");
		Assert.True(Drawn("Menu") && Time.timeScale == 0 && AudioListener.volume == 0 && Screen.showCursor);
		Click("Change Graphics Quality");
		Click("Fast");
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Run("press escape");
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && !Screen.showCursor);
		// Over the win screen escape neither shows the menu nor mutes the sound.
		Run("touch Crystal1", "touch Crystal2", "touch Crystal3", "press escape");
		Assert.False(Drawn("Menu"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void A_level_asked_for_by_index_or_name_replaces_the_current_one()
	{
		Start(3);
		Run("press escape");
		Click("Main Menu");
		// The pause menu asks for MainMenu by name, which Levels.Load maps to build index 2.
		Assert.Equal("load level MainMenu", Engine.log.Last());
		Assert.Equal(new[] { "Menu", "Logo" }, Engine.objects.Select(o => o.name));
		Run("frames");
		Click("New Game");
		// Creation order in Levels.Load, without the Explosion prefab kept out of the scene.
		Assert.Equal(new[] { "Game", "Marble", "Crystal1", "Crystal2", "Crystal3", "Hole", "Mine", "Crate" }, Engine.objects.Select(o => o.name));
	}
}
