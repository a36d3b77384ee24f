/*
 * An enemy base the player can raid. While the ship, tagged Jugador, is inside its trigger,
 * pressing inter toggles the raid panel on Camara B's Bases script and passes it this base and a
 * success chance. The chance is the ship's tenacidad divided by 1.25, 1.5 or 1.75, depending on
 * the sector's difficulty. succeed pays random credits and experience; run costs life and spawns
 * an enemigo.
 */
using UnityEngine;

public class baseEnemiga : MonoBehaviour {

	public KeyCode inter;
	public Jugador play;
	public manager manager;
	public Bases script;
	public GameObject enemigo;
	public float prob;
	public bool open;
	public bool enBase;

	private void Start()
	{
		manager = GameObject.Find ("Player").GetComponent<manager> ();
		script = GameObject.Find ("Camara B").GetComponent<Bases> ();
		play = GameObject.Find ("Jugador").GetComponent<Jugador> ();
	}
	void Update () 
	{
		if ((Input.GetKeyUp (inter) && enBase == true)) 
		{
			// With tenacidad 30, difficulty 4 gives 24, difficulty 5 or 6 gives 20, and difficulty
			// 7 gives about 17.1, shown as 17 %.
			if (manager.dificultades [manager.sectorActual] < 5) 
			{
				prob = play.tenacidad / 1.25f;
			}
			if (manager.dificultades [manager.sectorActual] >= 5 && manager.dificultades [manager.sectorActual] <= 6) 
			{
				prob = play.tenacidad / 1.5f;
			}
			if (manager.dificultades [manager.sectorActual] > 6) 
			{
				prob = play.tenacidad / 1.75f;
			}

			if (open == true) 
			{
				open = false;
				script.enemiga.SetActive (false);
			}
			else 
			{
				open = true;
				script.enemiga.SetActive (true);
				script.baseE = GetComponent<baseEnemiga> ();
			}
			script.prob = prob;
			script.chance.text = (int)prob + " %";
		}
	}
	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("Jugador")) 
		{
			script.enBase = true;
			enBase = true;
		}
	}
	private void OnTriggerExit(Collider col)
	{
		if (col.CompareTag ("Jugador")) 
		{
			script.enBase = false;
			open = false;
			enBase = false;
		}
	}
	public void succeed()
	{
		float expFatin = Random.Range (play.expMax/3f, play.expMax/2f);
		float random = Random.Range (1000, 5000);
		script.welp.SetActive (true);
		script.welpText.text = "Has conseguido " + (int)random + " creditos y " + (int)expFatin + " puntos de experiencia";
		play.exp = play.exp + expFatin;
		play.dinero = play.dinero + (int)random;
	}
	public void run()
	{
		// The integer Random.Range(8, 15) yields a divisor from 8 to 14.
		float dano = play.vidaMax / Random.Range (8, 15);
		script.welp.SetActive (true);
		script.welpText.text = "Te han descubierto! Tu nave ha recibido " + (int)dano + " de daño y un enemigo ha salido de la base";
		play.vida = play.vida - dano;
		Instantiate (enemigo, transform.position, transform.rotation);
	}
}
