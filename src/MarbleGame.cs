/*
 * Runs one level. Awake counts objects tagged Pickup and resets the static counters. Update
 * freezes time on a win (foundGems equals that count, state 2) or a loss (state 1). OnGUI shows
 * the crystal count and the matching end panel. Because foundGems and gameState are static, other
 * scripts such as GameOverObject write them directly.
 */
using System;
using UnityEngine;

[Serializable]
public class MarbleGame : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads; Awake must
	/// reset it for each level.
	/// </summary>
	[NonSerialized]
	public static int foundGems;

	public int level;

	public int levelGUI;

	/// <summary>
	/// 0 while playing, 1 after a loss and 2 after a win; it is also static and is reset in Awake.
	/// </summary>
	[NonSerialized]
	public static int gameState;

	public GUISkin guiStyle;

	public int totalGems;

	// Use this for initialization
	public virtual void Awake()
	{
		foundGems = 0;
		gameState = 0;
		// If no Pickup-tagged objects exist, totalGems is 0 and already equals foundGems, so the
		// level is won on the first Update.
		totalGems = GameObject.FindGameObjectsWithTag("Pickup").Length;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// With 5 pickups, the freeze and state 2 apply on the first frame foundGems reads 5.
		if (foundGems == totalGems)
		{
			Time.timeScale = (float)0;
			gameState = 2;
			Screen.showCursor = true;
		}
		if (gameState == 1)
		{
			Time.timeScale = (float)0;
			Screen.showCursor = true;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiStyle;
		// With the defaults and 3 of 5 found, this label reads " Level-1 Found crystals: 3/5".
		GUILayout.Label(Boo.Lang.Runtime.RuntimeServices.op_Addition(" Level-", levelGUI) + " Found crystals: " + foundGems + "/" + totalGems, new GUILayoutOption[0]);
		if (gameState == 1)
		{
			GUI.Box(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)200), "You Lost!");
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 50), (float)250, (float)50), "Try again"))
			{
				// Reloading the current scene creates a fresh instance whose Awake resets both
				// static counters.
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 50), (float)250, (float)50), "Quit Game"))
			{
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../play.url"));
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fscommand/wgame.exe"));
				Application.Quit();
			}
		}
		else
		{
			if (gameState == 2)
			{
				GUI.Box(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)200), "You Won!");
				if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 50), (float)250, (float)50), "Next Level"))
				{
					// The build index in level is loaded, 4 by default, and it can be set per
					// scene in the inspector.
					Application.LoadLevel(level);
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 0), (float)250, (float)50), "Restart Level"))
				{
					Application.LoadLevel(Application.loadedLevel);
				}
				if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 50), (float)250, (float)50), "Quit Game"))
				{
					Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../play.url"));
					Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fscommand/wgame.exe"));
					Application.Quit();
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public MarbleGame()
	{
		level = 4;
		levelGUI = 1;
	}

	static MarbleGame()
	{
	}
}
