/*
 * Only the first trigger entry counts: it sets used, removes this object and spawns the explosion
 * prefab at its position and rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class Mines : MonoBehaviour
{
	public GameObject explosion;

	private bool used;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (used)
		{
			return;
		}
		used = true;
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
	}

	public virtual void Main()
	{
	}

	public Mines()
	{
	}
}
