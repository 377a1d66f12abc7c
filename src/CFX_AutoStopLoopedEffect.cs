/*
 * Stops a looping particle effect, children included, effectDuration seconds after each enable. It
 * also disables any CFX_Demo_Translate on the same object so the movement halts with it.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;

	float d;

	void OnEnable()
	{
		d = effectDuration;
	}

	void Update()
	{
		if (d > 0)
		{
			d -= Time.deltaTime;
			if (d <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				
				var demoComponent = gameObject.GetComponent<CFX_Demo_Translate>();
				if (demoComponent != null)
					demoComponent.enabled = false;
			}
		}
	}
}
