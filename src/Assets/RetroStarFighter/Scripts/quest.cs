/*
 * Holds two Inspector-set integers, cantidad and objeto, with no behaviour.
 */
using UnityEngine;

public class quest : MonoBehaviour {

	public int cantidad;
	public int objeto;

}
