/*
 * Draws a menu while pauseEnabled is true, which Start sets and this class never clears, so the
 * menu always shows. It offers a new game at build index 3, a graphics panel that a button toggles
 * and Escape closes, fullscreen resolution choices, and quitting.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
	public string mainMenuSceneName;

	public Font pauseMenuFont;

	public GUISkin guiStyle;

	private bool pauseEnabled;

	private bool showGraphicsDropDown;

	// Use this for initialization
	public virtual void Start()
	{
		// Time scale and listener volume are global and carry over scene loads, so Start puts them
		// back to 1 and shows the cursor in case a paused or finished level left them at 0 and
		// hidden.
		pauseEnabled = true;
		Time.timeScale = (float)1;
		AudioListener.volume = (float)1;
		Screen.showCursor = true;
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// The fonts are written onto the skin asset itself each frame, so any other GUI that uses
		// guiStyle also gets pauseMenuFont.
		GUI.skin = guiStyle;
		GUI.skin.box.font = pauseMenuFont;
		GUI.skin.button.font = pauseMenuFont;
		if (pauseEnabled)
		{
			GUI.Box(new Rect((float)(Screen.width / 2 - 150), (float)(Screen.height / 2 - 150), (float)350, (float)350), " ");
			GUI.Box(new Rect((float)(Screen.width / 2 - 150), (float)(Screen.height / 2 - 150), (float)350, (float)350), " ");
			// Positions are offsets from the screen centre; on a 1920x1080 screen this button
			// spans x 860 to 1110 and y 440 to 490.
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)50), "New Game"))
			{
				Application.LoadLevel(3);
			}
			// Each click flips showGraphicsDropDown, so one click opens the panel and the next
			// closes it.
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2), (float)250, (float)50), "Change Graphics Quality"))
			{
				if (!showGraphicsDropDown)
				{
					showGraphicsDropDown = true;
				}
				else
				{
					showGraphicsDropDown = false;
				}
			}
			if (showGraphicsDropDown)
			{
				GUI.Box(new Rect((float)(Screen.width / 2 + 250), (float)(Screen.height / 2 - 20), (float)120, (float)320), "Settings");
				// GUI.Button returns true only on the event where the click completes, so each
				// quality level is assigned once per click.
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 260), (float)(Screen.height / 2), (float)100, (float)40), "Fastest"))
				{
					QualitySettings.currentLevel = QualityLevel.Fastest;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 260), (float)(Screen.height / 2 + 50), (float)100, (float)40), "Fast"))
				{
					QualitySettings.currentLevel = QualityLevel.Fast;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 260), (float)(Screen.height / 2 + 100), (float)100, (float)40), "Simple"))
				{
					QualitySettings.currentLevel = QualityLevel.Simple;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 260), (float)(Screen.height / 2 + 150), (float)100, (float)40), "Good"))
				{
					QualitySettings.currentLevel = QualityLevel.Good;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 260), (float)(Screen.height / 2 + 200), (float)100, (float)40), "Beautiful"))
				{
					QualitySettings.currentLevel = QualityLevel.Beautiful;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 260), (float)(Screen.height / 2 + 250), (float)100, (float)40), "Fantastic"))
				{
					QualitySettings.currentLevel = QualityLevel.Fantastic;
				}
				GUI.Box(new Rect((float)(Screen.width / 2 + 200), (float)(Screen.height / 2 - 170), (float)220, (float)120), "Resolution");
				// Each resolution button switches to fullscreen at the size shown on its label.
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 210), (float)(Screen.height / 2 - 150), (float)100, (float)40), "1024x768"))
				{
					Screen.SetResolution(1024, 768, true);
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 210), (float)(Screen.height / 2 - 100), (float)100, (float)40), "1280x1024"))
				{
					Screen.SetResolution(1280, 1024, true);
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 310), (float)(Screen.height / 2 - 150), (float)100, (float)40), "1920x1080"))
				{
					Screen.SetResolution(1920, 1080, true);
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 310), (float)(Screen.height / 2 - 100), (float)100, (float)40), "1280x800"))
				{
					Screen.SetResolution(1280, 800, true);
				}
				// Update is empty, so this check inside OnGUI is the only place Escape is handled,
				// and it only closes the panel.
				if (Input.GetKeyDown("escape"))
				{
					showGraphicsDropDown = false;
				}
			}
			// Quit hands two files to the operating system through OpenURL, then asks the
			// application to exit, which has no effect in the editor.
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 100), (float)250, (float)50), "Quit Game"))
			{
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../play.url"));
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fscommand/wgame.exe"));
				Application.Quit();
			}
		}
	}

	public virtual void Main()
	{
	}

	public MainMenu()
	{
	}
}
