/*
 * When it touches a collider tagged Spawn, it sets dentro and destroys its own object.
 */
using UnityEngine;

public class borrame : MonoBehaviour {

	public bool dentro;

	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("Spawn")) 
		{
			dentro = true;
			Destroy (this.gameObject);
		} 
	}
}
