/*
 * Adds an upward force of jump (5 by default) on each frame Space goes down, with no check for
 * ground contact.
 */
using System;
using UnityEngine;

[Serializable]
public class MarbleJump : MonoBehaviour
{
	public int jump;

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			rigidbody.AddForce((float)0, (float)jump, (float)0);
		}
	}

	public virtual void Main()
	{
	}

	public MarbleJump()
	{
		jump = 5;
	}
}
