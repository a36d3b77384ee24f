/*
 * Destroys its own GameObject tiempo seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Delete : MonoBehaviour {

	public int tiempo;

	void Start () {
		StartCoroutine (die ());
	}

	IEnumerator die(){
		yield return new WaitForSeconds (tiempo);
		Destroy (gameObject);
	}
}
