/*
 * Each physics step, moves this object partway toward the player and copies the player's rotation,
 * so it trails behind smoothly.
 */
using UnityEngine;

public class camara : MonoBehaviour {
	public Transform player;
	public float tiempo;
	public float a;
	public float b;
	public Vector3 dist;

	void FixedUpdate () 
	{
		// Lerp clamps tiempo to 0..1; at 0.1 it covers a tenth of the remaining gap each step.
		Vector3 newX = Vector3.Lerp(this.transform.position, player.position, tiempo);
		transform.position = newX;
		transform.rotation = Quaternion.Euler(player.rotation.eulerAngles.x,player.rotation.eulerAngles.y,player.rotation.eulerAngles.z );
	}
}
