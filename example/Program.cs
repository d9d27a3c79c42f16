// The example host: Unity's part that no script does. It builds each level's objects with the game's
// scripts, as the scenes hold them, runs the stand-in's frames and takes the player's input as typed commands.
using System;
using System.Linq;
using UnityEngine;

public static class Levels
{
	// Builds the level asked for, by build index or by name, in place of the current one.
	public static void Load(object request)
	{
		// Only the name MainMenu maps to an index, 2; any other string makes the cast throw.
		int level = request as string == "MainMenu" ? 2 : (int)request;
		// Clearing first drops the old level's objects, pending destroys, coroutines and request,
		// so none of them reach the new level.
		Engine.Unload();
		// Set before building, so the new scripts read the new index; an index with no branch
		// below, such as 1, gives an empty scene.
		Application.loadedLevel = level;
		if (level == 0)
		{
			new GameObject("Splash1", typeof(Renderer), typeof(TextureFade2));
			new GameObject("Splash2", typeof(Renderer), typeof(TextureFade));
			new GameObject("Fog", typeof(FogFade));
		}
		if (level == 2)
		{
			new GameObject("Menu", typeof(MainMenu), typeof(logoMenu));
			new GameObject("Logo", typeof(Renderer), typeof(Collider), typeof(MeshLogoMenu));
		}
		if (level == 3)
		{
			MarbleGame game = new GameObject("Game", typeof(PauseMenu)).AddComponent<MarbleGame>();
			game.level = 4;
			game.levelGUI = 1;
			Marble();
			for (int i = 1; i <= 3; i++)
			{
				new GameObject("Crystal" + i, typeof(Collider), typeof(PickupObject)) { tag = "Pickup" };
			}
			new GameObject("Hole", typeof(Collider), typeof(GameOverObject));
			// Kept out of Engine.objects, this prefab gets no frames and no lookup by name finds
			// it; what enters the scene is a copy made from it.
			GameObject explosion = new GameObject("Explosion", typeof(Explor), typeof(ParticleEmitter));
			Engine.objects.Remove(explosion);
			// The marble starts at the origin, 3 units from the mine; the tests expect the crate
			// at x 10 to be out of the explosion's reach.
			new GameObject("Mine", typeof(Collider)) { transform = { position = new Vector3(3, 0, 0) } }.AddComponent<Mines>().explosion = explosion;
			GameObject crate = new GameObject("Crate", typeof(Rigidbody), typeof(Collider), typeof(ClashObject)) { transform = { position = new Vector3(10, 0, 0) } };
			crate.AddComponent<AudioSource>().clip = new AudioClip { name = "crate" };
		}
		if (level == 4)
		{
			new GameObject("Game", typeof(PauseMenu)).AddComponent<MarbleGameEnd>().levelGUI = 2;
			Marble();
			for (int i = 1; i <= 2; i++)
			{
				new GameObject("Crystal" + i, typeof(Collider), typeof(PickupObjectEnd)) { tag = "Pickup" };
			}
			new GameObject("Hole", typeof(Collider), typeof(GameOverObjectEnd));
		}
		// Each new script gets its one Awake once every object exists; Start follows in the first
		// Frame.
		Engine.Awake();
	}

	private static void Marble()
	{
		MarbleControl marble = new GameObject("Marble", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(MarbleJump)).AddComponent<MarbleControl>();
		marble.soundEnter = new AudioClip { name = "enter" };
		marble.soundOver = new AudioClip { name = "over" };
		marble.soundClash = new AudioClip { name = "clash" };
	}

	// One frame; a level that a script asked for replaces the current one after it.
	public static void Frame()
	{
		Engine.Frame();
		// LoadLevel during the frame only records the request, so every script of the frame
		// finishes in the old level.
		if (Engine.request != null)
		{
			Load(Engine.request);
		}
	}
}

public static class Program
{
	/// <summary>
	/// Log lines already printed, so each command prints only what its own frames added.
	/// </summary>
	private static int printed;

	public static void Main()
	{
		Levels.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	// Runs one typed command and its frames, prints what came out; false once the game is over.
	public static bool Run(string line)
	{
		// Padding with three empty words lets words[1] and words[2] be read for any command, even
		// a bare frames.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "", "" }).ToArray();
		string[] keys = { "up", "down", "left", "right", "space", "escape" };
		string[] mouse = { "enter", "exit", "up" };
		GameObject target = Engine.objects.Find(o => o.name == words[1]);
		GameObject marble = Engine.objects.Find(o => o.name == "Marble");
		int frames = 1;
		float x = 0, y = 0;
		if (words[0] == "quit")
		{
			return false;
		}
		else if (words[0] == "frames" && (words[1] == "" || int.TryParse(words[1], out frames)))
		{
		}
		else if (words[0] == "press" && keys.Contains(words[1]))
		{
			// A press lasts one frame, since Frame clears pressed; a hold lasts until release.
			Engine.pressed.Add(words[1]);
		}
		else if (words[0] == "hold" && keys.Contains(words[1]))
		{
			Engine.held.Add(words[1]);
		}
		else if (words[0] == "release" && keys.Contains(words[1]))
		{
			Engine.held.Remove(words[1]);
		}
		else if (words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
		{
			Engine.click = (x, y);
		}
		else if (words[0] == "touch" && target && marble)
		{
			Engine.Send(target, "OnTriggerEnter", marble.GetComponent(typeof(Collider)));
		}
		else if (words[0] == "hit" && target && float.TryParse(words[2], out x))
		{
			Engine.Send(target, "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(x, 0, 0) });
		}
		else if (words[0] == "mouse" && target && mouse.Contains(words[2]))
		{
			// enter becomes OnMouseEnter, exit OnMouseExit, up OnMouseUp.
			Engine.Send(target, "OnMouse" + char.ToUpper(words[2][0]) + words[2].Substring(1));
		}
		else
		{
			Console.WriteLine("can't read: " + line);
			// An unread command runs no frame.
			return true;
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Levels.Frame();
		}
		Engine.log.Skip(printed).ToList().ForEach(Console.WriteLine);
		printed = Engine.log.Count;
		// drawn holds only the last frame's OnGUI output.
		Engine.drawn.ForEach(d => Console.WriteLine($"  {d.kind} \"{d.text}\" {d.rect}"));
		Console.WriteLine($"[level {Application.loadedLevel}, time {Time.timeScale}, volume {AudioListener.volume}, cursor {(Screen.showCursor ? "shown" : "hidden")}, fog {RenderSettings.fogDensity}, quality {QualitySettings.currentLevel}, screen {Screen.width}x{Screen.height}]");
		return !Engine.quit;
	}
}
