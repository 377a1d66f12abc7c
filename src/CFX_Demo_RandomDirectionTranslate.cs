/*
 * Moves the object at a fixed speed along a direction chosen once at start, and can add a constant
 * gravity drift each frame.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public bool gravity;
	public float speed = 30f;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;

	Vector3 dir;
	
	void Start()
	{
		// All three random values are non-negative, so the normalized vector has no negative
		// component. Scaling by axis then weights or zeroes each component.
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}
	
	void Update()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		
		if (gravity) transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
