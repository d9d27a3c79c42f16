/*
 * Pushes every rigidbody within explosionRadius away from this object's position when it starts,
 * removes the object after explosionTime seconds, and runs its particle emitter for half a second
 * if it has one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class Explor : MonoBehaviour
{
	public float explosionTime;

	public float explosionRadius;

	public float explosionPower;

	public virtual IEnumerator Start()
	{
		UnityEngine.Object.Destroy(gameObject, explosionTime);
		Collider[] colliders = Physics.OverlapSphere(transform.position, explosionRadius);
		int i = 0;
		while (i < colliders.Length)
		{
			Collider hit = colliders[i];
			if (hit.rigidbody)
			{
				hit.rigidbody.AddExplosionForce(explosionPower, transform.position, explosionRadius);
			}
			i++;
		}

		if (particleEmitter)
		{
			particleEmitter.emit = true;
			// Emission stops after 0.5 seconds, which the default explosionTime of 1 outlasts.
			yield return new WaitForSeconds((float)0.5f);
			particleEmitter.emit = false;
		}
	}

	public virtual void Main()
	{
	}

	public Explor()
	{
		explosionTime = (float)1;
		explosionRadius = (float)5;
		explosionPower = (float)2000;
	}
}
