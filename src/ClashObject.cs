/*
 * Plays this object's audio source when a collision's relative speed exceeds 2.
 */
using System;
using UnityEngine;

[Serializable]
public class ClashObject : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.relativeVelocity.magnitude > 2)
		{
			audio.Play();
		}
	}

	public virtual void Main()
	{
	}

	public ClashObject()
	{
	}
}
