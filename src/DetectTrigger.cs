/*
 * Plays the "hit" sound whenever any collider enters this trigger.
 */
using UnityEngine;

public class DetectTrigger : MonoBehaviour 
{
	void OnTriggerEnter()
	{
		AudioManager.Instance.PlaySound("hit");
	}
}
