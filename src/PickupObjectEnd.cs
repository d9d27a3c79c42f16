using System;
using UnityEngine;

[Serializable]
public class PickupObjectEnd : MonoBehaviour
{
	private bool used;

	/// <summary>
	/// Same as PickupObject but counts for the final level's controller.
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
		MarbleGameEnd.foundGems++;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}

	public PickupObjectEnd()
	{
	}
}
