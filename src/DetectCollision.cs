/*
 * Plays the "hit" sound on collisions with colliders tagged "DiceMesh".
 */
using UnityEngine;

public class DetectCollision : MonoBehaviour 
{
	void OnCollisionEnter(Collision c)
	{
		if(c.collider.tag != "DiceMesh") return;
		AudioManager.Instance.PlaySound("hit");
	}
}
