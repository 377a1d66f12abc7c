/*
 * Gives the object a random local rotation once, then moves it each frame along axis in its own
 * space at speed units per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public bool gravity;
	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	Vector3 dir;
	
	void Start()
	{
		dir = new Vector3(
			Random.Range(0f, 360f),
			Random.Range(0f, 360f),
			Random.Range(0f, 360f)
		);
		
		// Scaling by rotation weights each random angle, so the default forward keeps only a
		// random z roll.
		dir.Scale(rotation);
		
		transform.localEulerAngles = dir;
	}
	
	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
