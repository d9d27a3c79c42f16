/*
 * Raises fog density by 0.001 each frame from -0.1, so after about 350 frames it exceeds 0.25 and
 * the scene at build index 2 loads.
 */
using System;
using UnityEngine;

[Serializable]
public class FogFade : MonoBehaviour
{
	public virtual void Start()
	{
		RenderSettings.fogDensity = (float)(-0.1);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		RenderSettings.fogDensity += (float)0.001;
		if (RenderSettings.fogDensity > (float)0.25)
		{
			Application.LoadLevel(2);
		}
	}

	public virtual void Main()
	{
	}

	public FogFade()
	{
	}
}
