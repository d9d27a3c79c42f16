/*
 * When a collider carrying MarbleControl enters this trigger, plays that marble's soundOver clip
 * and sets MarbleGameEnd.gameState to 1, which MarbleGameEnd shows as "You Lost!".
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverObjectEnd : MonoBehaviour
{
	private bool used;

	public virtual void OnTriggerEnter(Collider col)
	{
		MarbleControl controller = (MarbleControl)col.GetComponent(typeof(MarbleControl));
		if (used || controller == null)
		{
			return;
		}
		controller.audio.PlayOneShot(controller.soundOver);
		MarbleGameEnd.gameState = 1;
	}

	public virtual void Main()
	{
	}

	public GameOverObjectEnd()
	{
	}
}
