/*
 * Stops the attached particle system and its children effectDuration seconds after each enable,
 * and disables a CFX_Demo_Translate on the same object if present.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]

public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	private float d;
	void OnEnable ()
	{
		// The countdown restarts on every enable, so a pooled or reactivated effect runs its full
		// duration again.
		d = effectDuration;
	}
	
	void Update ()
	{
		if (d > 0)
		{
			d -= Time.deltaTime;
			if (d <= 0)
			{
				particleSystem.Stop (true);
				CFX_Demo_Translate ct = gameObject.GetComponent<CFX_Demo_Translate> ();
				if (ct != null)
				{
					ct.enabled = false;
				}
			}
		}
	}


}
