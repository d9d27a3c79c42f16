/*
 * Draws one blank 209 by 90 pixel button in the top-left corner that opens a link file one folder
 * above the data folder. Start sets pauseEnabled to true and nothing in this class clears it, so
 * the button always shows.
 */
using System;
using UnityEngine;

[Serializable]
public class logoMenu : MonoBehaviour
{
	public string mainMenuSceneName;

	public Font pauseMenuFont;

	public GUISkin guiStyle;

	private bool pauseEnabled;

	private bool showGraphicsDropDown;

	// Use this for initialization
	public virtual void Start()
	{
		// Also puts the global time scale and listener volume back to 1 and shows the cursor,
		// which can carry over from a paused scene.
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
		GUI.skin = guiStyle;
		GUI.skin.box.font = pauseMenuFont;
		GUI.skin.button.font = pauseMenuFont;
		if (pauseEnabled)
		{
			if (GUI.Button(new Rect((float)0, (float)0, (float)209, (float)90), " "))
			{
				Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../website.url"));
			}
		}
	}

	public virtual void Main()
	{
	}

	public logoMenu()
	{
	}
}
