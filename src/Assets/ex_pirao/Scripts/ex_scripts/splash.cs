/*
 * Loads the scene named escena after tiempo seconds and sets manager.visto; if visto was already
 * set at Start, the skip object appears and releasing boton loads early.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
public class splash : MonoBehaviour
{
	public GameObject skip;
	public manager manager;
	public KeyCode boton;
	public float tiempo;
	public string escena;
	private void Start()
	{
		this.StartCoroutine(this.cambio());
		if (this.manager.visto)
		{
			this.skip.SetActive(true);
		}
	}
	private void Update()
	{
		// Only a key release triggers this early load, not a press.
		if (this.manager.visto && Input.GetKeyUp(this.boton))
		{
			SceneManager.LoadScene(this.escena);
		}
	}
	private IEnumerator cambio()
	{
		yield return new WaitForSeconds(this.tiempo);
		this.manager.visto = true;
		SceneManager.LoadScene(this.escena);
	}
}
