/*
 * Spins its object about z at addRotation degrees per second, accumulating the angle in rotations.
 */
using UnityEngine;

public class Lift3Control : MonoBehaviour {

	private float rotations = 0f;

	public float addRotation = 10f;

	void Update()
	{
		rotations += addRotation * Time.deltaTime;
		this.transform.rotation = Quaternion.Euler (0, 0, rotations);
	}
}
