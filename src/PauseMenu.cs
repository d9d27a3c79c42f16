/*
 * Escape toggles a pause state. Pausing sets time scale and listener volume to 0 and shows the
 * cursor, and resuming sets both back to 1 and hides the cursor. While paused, OnGUI draws a menu
 * that loads the MainMenu scene, picks a graphics quality from a toggled panel, or quits.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
	public string mainMenuSceneName;

	public Font pauseMenuFont;

	public GUISkin guiStyle;

	private bool pauseEnabled;

	private bool showGraphicsDropDown;

	// Use this for initialization
	public virtual void Start()
	{
		// Time scale and volume are global, so starting unpaused at 1 clears any freeze carried
		// over from the previous scene.
		pauseEnabled = false;
		Time.timeScale = (float)1;
		AudioListener.volume = (float)1;
		Screen.showCursor = false;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			if (pauseEnabled)
			{
				pauseEnabled = false;
				Time.timeScale = (float)1;
				AudioListener.volume = (float)1;
				Screen.showCursor = false;
			}
			else
			{
				if (!pauseEnabled)
				{
					// Pausing is refused unless time scale is exactly 1, so once MarbleGame
					// freezes time at 0 for a win or loss, Escape cannot open this menu.
					if (Time.timeScale == 1)
					{
						pauseEnabled = true;
						AudioListener.volume = (float)0;
						Time.timeScale = (float)0;
						Screen.showCursor = true;
					}
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiStyle;
		GUI.skin.box.font = pauseMenuFont;
		GUI.skin.button.font = pauseMenuFont;
		if (pauseEnabled)
		{
			GUI.Box(new Rect((float)(Screen.width / 2 - 150), (float)(Screen.height / 2 - 150), (float)350, (float)350), "Menu");
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)50), "Main Menu"))
			{
				// Loads by scene name rather than build index; time scale stays 0 until the loaded
				// scene's Start resets it, as MainMenu's does.
				Application.LoadLevel("MainMenu");
			}
			// Each click flips showGraphicsDropDown, so alternate clicks open and close the panel.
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
				// The buttons are spaced 50 pixels apart from centre-100 to centre+150, so on a
				// 1080-pixel-high screen Fastest sits at y 440.
				GUI.Box(new Rect((float)(Screen.width / 2 + 200), (float)(Screen.height / 2 - 150), (float)150, (float)350), "Settings");
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 220), (float)(Screen.height / 2 - 100), (float)110, (float)30), "Fastest"))
				{
					QualitySettings.currentLevel = QualityLevel.Fastest;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 220), (float)(Screen.height / 2 - 50), (float)110, (float)30), "Fast"))
				{
					QualitySettings.currentLevel = QualityLevel.Fast;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 220), (float)(Screen.height / 2), (float)110, (float)30), "Simple"))
				{
					QualitySettings.currentLevel = QualityLevel.Simple;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 220), (float)(Screen.height / 2 + 50), (float)110, (float)30), "Good"))
				{
					QualitySettings.currentLevel = QualityLevel.Good;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 220), (float)(Screen.height / 2 + 100), (float)110, (float)30), "Beautiful"))
				{
					QualitySettings.currentLevel = QualityLevel.Beautiful;
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 + 220), (float)(Screen.height / 2 + 150), (float)110, (float)30), "Fantastic"))
				{
					QualitySettings.currentLevel = QualityLevel.Fantastic;
				}
				// Update runs before OnGUI and clears pauseEnabled on Escape first, so in that
				// frame this block is not reached and the panel's open state carries into the next
				// pause.
				if (Input.GetKeyDown("escape"))
				{
					showGraphicsDropDown = false;
				}
			}
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 100), (float)250, (float)50), "Quit Game"))
			{
				// Quit passes two files one folder above the data folder to the operating system,
				// then asks the application to exit, which the editor ignores.
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../play.url"));
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fscommand/wgame.exe"));
				Application.Quit();
			}
		}
	}

	public virtual void Main()
	{
	}

	public PauseMenu()
	{
	}
}
