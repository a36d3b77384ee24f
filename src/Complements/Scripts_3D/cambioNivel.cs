/*
 * Acts as a travel point between sectors. On Start it pulls UI objects, level name arrays and this
 * level's wealth and difficulty from the manager on "Player". It also registers its TDNS spawns in
 * the manager and, if it is home, becomes the compass target. While the player is inside its
 * trigger a prompt shows, and releasing the key runs change, which fades, updates the sector,
 * loads a scene and tells Jugador to spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cambioNivel : MonoBehaviour {
	public KeyCode inter;
	public string[] nivelesDisplay, nivelesLoad;
	public int nivel, riqueza, dificultad, which;
	public bool dentro, tdn, home;
	public GameObject texto, fade;
	public manager manager;
	public Text textoCh, textoRiqueza, textoDificultad;
	public GameObject[] TDNS;
	public compass flecha;
	int whatever;

	void Start () {
		manager = GameObject.Find("Player").GetComponent<manager> ();
		flecha = manager.flecha;
		texto = GameObject.Find ("Player").GetComponent<manager> ().textoNivel;
		fade = GameObject.Find ("Player").GetComponent<manager> ().fade;
		textoCh = GameObject.Find ("Player").GetComponent<manager> ().textoNivelDisplay;
		textoRiqueza = GameObject.Find ("Player").GetComponent<manager> ().textoRiq;
		textoDificultad = GameObject.Find ("Player").GetComponent<manager> ().textoDif;
		nivelesDisplay = manager.nombresDisplay;
		nivelesLoad = manager.nombres;
		// Only nivel values 1 to 9 fill a spawn slot; any other value leaves the manager's spawns
		// as they are.
		if (tdn) {
			if (nivel == 1)manager.spawns1 = TDNS;
			if (nivel == 2)manager.spawns2 = TDNS;
			if (nivel == 3)manager.spawns3 = TDNS;
			if (nivel == 4)manager.spawns4 = TDNS;
			if (nivel == 5)manager.spawns5 = TDNS;
			if (nivel == 6)manager.spawns6 = TDNS;
			if (nivel == 7)manager.spawns7 = TDNS;
			if (nivel == 8)manager.spawns8 = TDNS;
			if (nivel == 9)manager.spawns9 = TDNS;
		}
		if (nivel == manager.home) {
			home = true;
			flecha.target = gameObject;
		}
		// The manager's riqueza and dificultades arrays are indexed by nivel, so they must be
		// longer than nivel.
		riqueza = manager.riqueza [nivel];
		dificultad = manager.dificultades [nivel];
	}

	void Update () {
		if (Input.GetKeyUp(inter) && dentro == true) {
			StartCoroutine (change ());
		}
	}

	public IEnumerator change(){
		// While Bases.enBase is true, the coroutine ends at once with no fade and no travel.
		if (!GameObject.Find ("Camara B").GetComponent<Bases> ().enBase) {
			manager.last = manager.sectorActual;
			fade.GetComponent<Animation> ().Play ("fullFade");
			// The two 0.25 s waits split the fade: sectorActual changes halfway, and the scene
			// loads about 0.5 s after the key is released.
			yield return new WaitForSeconds (0.25f);
			manager.sectorActual = nivel;
			yield return new WaitForSeconds (0.25f);
			Debug.Log ("Nivel: " + nivel + " en " + gameObject.name);
			texto.SetActive (false);
			// Every nonzero level loads the same scene, nivelesLoad[1], and sectorActual tells the
			// levels apart. Level 0 loads nivelesLoad[0] and first hands which to the manager for
			// tdnSpawn.
			if (nivel != 0) {
				SceneManager.LoadScene (nivelesLoad [1]);
				GameObject.Find ("Jugador").GetComponent<Jugador> ().go ();
			} else {
				SceneManager.LoadScene (nivelesLoad [0]);
				manager.which = which;
				GameObject.Find ("Jugador").GetComponent<Jugador> ().tdnSpawn ();
			}
		}
	}

	void OnTriggerEnter(Collider col){
		if(col.CompareTag("Jugador")){
			dentro = true;
			textoCh.text = "Presiona E para viajar a " + nivelesDisplay [nivel];
			// Wealth bands: below 4 is Baja, 4 to 7 is Media and 8 or more is Alta, so 7 shows
			// Media. Difficulty bands: below 5 is Baja, 5 to 6 is Media and above 6 is Alta.
			if (riqueza < 4) {
				textoRiqueza.text = "Riqueza: Baja";
			}
			if (riqueza >= 4 && riqueza < 8) {
				textoRiqueza.text = "Riqueza: Media";
			}
			if (riqueza >= 8) {
				textoRiqueza.text = "Riqueza: Alta";
			}
			if (dificultad < 5) {
				textoDificultad.text = "Dificultad: Baja";
			}
			if (dificultad >= 5 && dificultad <= 6) {
				textoDificultad.text = "Dificultad: Media";
			}
			if (dificultad > 6) {
				textoDificultad.text = "Dificultad: Alta";
			}
			texto.SetActive (true);
		}
	}

	/// <summary>
	/// Leaving the trigger clears dentro, so the key no longer starts travel.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.CompareTag("Jugador")){
			texto.SetActive (false);
			dentro = false;
		}
	}
}
