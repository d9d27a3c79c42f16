/*
 * Uses two image files one folder above the data folder as the logo's texture. Start loads the
 * first and then the second. Hovering loads the first again, and leaving loads the second.
 * Clicking opens a link file from the same folder.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MeshLogoMenu : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		WWW www1 = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fsdata/logo_a.png"));
		// Yielding the request suspends the coroutine until the file has finished loading or has
		// failed.
		yield return www1;

		
		if (!(www1.error == null))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		renderer.material.mainTexture = www1.texture;
		WWW www = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fsdata/logo_na.png"));
		yield return www;

		
		if (!(www.error == null))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		renderer.material.mainTexture = www.texture;
	}

	/// <summary>
	/// Because this handler returns IEnumerator, Unity runs it as a coroutine, and each hover
	/// starts a fresh load from disk.
	/// </summary>
	public virtual IEnumerator OnMouseEnter()
	{
		WWW www1 = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fsdata/logo_a.png"));
		yield return www1;

		
		if (!(www1.error == null))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		renderer.material.mainTexture = www1.texture;
	}

	public virtual IEnumerator OnMouseExit()
	{
		WWW www = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fsdata/logo_na.png"));
		yield return www;

		renderer.material.mainTexture = www.texture;
	}

	public virtual void OnMouseUp()
	{
		Application.OpenURL(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("file:///", Application.dataPath), "/../website.url"));
	}

	public virtual void Main()
	{
	}

	public MeshLogoMenu()
	{
	}
}
