/*
 * Checks the attached particle system, children included, twice a second. Once nothing in it is
 * alive, it deactivates or destroys the whole object. The check restarts each time the object is
 * enabled.
 */
using System.Collections;
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		var ps = GetComponent<ParticleSystem>();
		
		while (ps != null)
		{
			yield return new WaitForSeconds(0.5f);
			
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				
				break;
			}
		}
	}
}
