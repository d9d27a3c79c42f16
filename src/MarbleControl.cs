/*
 * Holds the marble's sound clips, of which the game-over triggers play soundOver, and moves its
 * rigidbody. For each arrow key held in a frame, a force of movementSpeed (6 by default) is added
 * along world Z for up and down and along X for left and right, so opposite keys cancel.
 */
using System;
using UnityEngine;

[Serializable]
public class MarbleControl : MonoBehaviour
{
	public AudioClip soundEnter;

	public AudioClip soundOver;

	public AudioClip soundClash;

	public int movementSpeed;

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetKey("up"))
		{
			rigidbody.AddForce((float)0, (float)0, (float)movementSpeed);
		}
		if (Input.GetKey("down"))
		{
			rigidbody.AddForce((float)0, (float)0, (float)(-movementSpeed));
		}
		if (Input.GetKey("left"))
		{
			rigidbody.AddForce((float)(-movementSpeed), (float)0, (float)0);
		}
		if (Input.GetKey("right"))
		{
			rigidbody.AddForce((float)movementSpeed, (float)0, (float)0);
		}
	}

	public virtual void Main()
	{
	}

	public MarbleControl()
	{
		movementSpeed = 6;
	}
}
