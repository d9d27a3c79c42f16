using System;
using UnityEngine;

[Serializable]
public class PickupObject : MonoBehaviour
{
	private bool used;

	/// <summary>
	/// Only the marble, recognised by its MarbleControl, collects the crystal, and only once.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		MarbleControl controller = (MarbleControl)col.GetComponent(typeof(MarbleControl));
		if (used || controller == null)
		{
			return;
		}
		used = true;
		controller.audio.PlayOneShot(controller.soundEnter);
		MarbleGame.foundGems++;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}

	public PickupObject()
	{
	}
}
