/*
 * Runs a level the way MarbleGame does, with its own static foundGems and gameState that
 * GameOverObjectEnd writes. Awake counts Pickup-tagged objects and resets both counters. Update
 * freezes time on a win (all pickups found, state 2) or a loss (state 1). OnGUI shows the count
 * and an end panel whose win branch offers the scene at build index 2 instead of a next level.
 */
using System;
using UnityEngine;

[Serializable]
public class MarbleGameEnd : MonoBehaviour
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
	/// 0 while playing, 1 after a loss and 2 after a win; it is kept separate from
	/// MarbleGame.gameState.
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
		// With no Pickup-tagged objects, totalGems is 0 and matches foundGems at once, so the win
		// panel appears on the first Update.
		totalGems = GameObject.FindGameObjectsWithTag("Pickup").Length;
	}

	// Update is called once per frame
	public virtual void Update()
	{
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
		// With the defaults and 2 of 4 found, this label reads " Level-1 Found crystals: 2/4".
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
				GUI.Box(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)200), "Congratulations!!!");
				if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 50), (float)250, (float)50), "Main Menu"))
				{
					// Loads build index 2 directly; the scene's own Start must restore the time
					// scale that Update set to 0.
					Application.LoadLevel(2);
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

	public MarbleGameEnd()
	{
		level = 4;
		levelGUI = 1;
	}

	static MarbleGameEnd()
	{
	}
}
