/*
 * Waits for an image file one folder above the data folder to load, then sets it as this
 * renderer's main texture; if the load fails, the object is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TextureFade2 : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		WWW www = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file:///", Application.dataPath), "/../fsdata/splash1.jpg"));
		yield return www;

		
		if (!(www.error == null))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		renderer.material.mainTexture = www.texture;
	}

	public virtual void Main()
	{
	}

	public TextureFade2()
	{
	}
}
