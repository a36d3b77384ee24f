/*
 * Turns toward target and shows flecha only while the manager's current sector is 0.
 */
using UnityEngine;

public class compass : MonoBehaviour {
	public GameObject target, flecha;
	public manager manager;

	void Update () {
		if (manager.sectorActual == 0) {
			flecha.SetActive (true);
			transform.LookAt (target.transform);
		}else {
			flecha.SetActive (false);
		}
	}
}
