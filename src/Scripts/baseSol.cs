/*
 * Solarium station trigger that lets the player buy, raid or deposit solarium for the current
 * sector through the Bases solarium panels. Start borrows the dialog and message objects from
 * Bases. Each key press in range rereads the sector's stock and cap from the manager. It then
 * derives a price tier and a raid chance from the stock percentage and sector difficulty, toggles
 * the home or away panel and registers this station in Bases. The Bases buttons call depositYes,
 * depositNo, succeed or run here, and each updates player or sector stock and shows the shared
 * message.
 */
using UnityEngine;
using UnityEngine.UI;

public class baseSol : MonoBehaviour {

	public KeyCode inter;
	public Jugador play;
	public manager manager;
	public Bases script;
	public float prob;
	public float porc;

	public float solarium;
	public float solariumTop;
	public float precio;
	public float sector;
	public float sectorB;
	public float sec;
	public bool open;
	public bool enBase;

	public GameObject intera;
	public GameObject sell;
	public GameObject raid;
	public GameObject mensaje;
	public Text mensajeText;

	private void Start()
	{
		manager = GameObject.Find ("Player").GetComponent<manager> ();
		script = GameObject.Find ("Camara B").GetComponent<Bases> ();
		sell = script.buySun;
		raid = script.raidSun;
		mensaje = script.mensaje;
		mensajeText = script.mensajeText;
		play = GameObject.Find ("Jugador").GetComponent<Jugador> ();
	}
	public void depositYes()
	{	
		// Moves one unit from the player into the current sector's stock. Pays 1000–4999 credits
		// plus a third to half of expMax as experience.
		float expFatin = Random.Range (play.expMax/3f, play.expMax/2f);
		float random = Random.Range (1000, 5000);
		mensaje.SetActive (true);
		mensajeText.text = "Has conseguido " + (int)random + " creditos y " + (int)expFatin + " puntos de experienica";
		play.exp = play.exp + expFatin;
		play.dinero = play.dinero + (int)random;
		manager.solarium [manager.sectorActual]++;
		play.solarium--;
	}
	public void depositNo()
	{
		mensaje.SetActive (true);
		mensajeText.text = "No tienes unidades de solarium!";
	}
	// Update is called once per frame
	void Update () 
	{
		if ((Input.GetKeyUp (inter) && enBase == true)) 
		{
			solarium = manager.solarium [manager.sectorActual];
			solariumTop = manager.solariumTop [manager.sectorActual];
			sector = manager.sectorActual;
			// The fill percentage sets both tiers. For example, 6 of 10 is 60%, giving a price of
			// 10000–14999 and a penalty sec of 10. At 25% or below the price is 0, which disables
			// buying further down.
			porc = solarium / solariumTop *100;
			Debug.Log ("Solarium: " + solarium);
			Debug.Log ("Top: " + solariumTop);
			Debug.Log ("Div: " + solarium / solariumTop *100);
			Debug.Log ("Var: " + porc);

			if (porc <= 25) 
			{
				precio = 0;
				sec = 20;
			}
			if (porc > 25 && porc <= 50) 
			{
				precio = Random.Range (15000,20000);
				sec = 15;
			}
			if (porc > 50 && porc <= 75) 
			{
				precio = Random.Range (10000, 15000);
				sec = 10;
			}
			if (porc > 75) 
			{
				precio = Random.Range (5000, 10000);
				sec = 5;
			}
			// Raid chance is tenacidad minus sec, divided by 1.25, 1.5 or 1.75 as difficulty
			// rises. Tenacidad 50, sec 10 and difficulty 3 give 32, shown as 32 % and stored
			// truncated in probaSun.
			if (manager.dificultades [manager.sectorActual] < 5) 
			{
				prob = (play.tenacidad -sec)/1.25f;
			}
			if (manager.dificultades [manager.sectorActual] >= 5 && manager.dificultades [manager.sectorActual] <= 6) 
			{
				prob = (play.tenacidad -sec) /1.5f;
			}
			if (manager.dificultades [manager.sectorActual] > 6) 
			{
				prob = (play.tenacidad -sec) /1.75f;
			}

			if (open == true) 
			{
				open = false;
				// The home sector uses the solBase panel; every other sector uses the sol panel.
				if (manager.sectorActual != manager.home) 
				{
					script.sol.SetActive (false);
				} 
				else
				{
					script.solBase.SetActive(false);
				}		
			}
			else 
			{
				open = true;
				if (manager.sectorActual != manager.home) 
				{
					script.sol.SetActive (true);
				} 
				else 
				{
					script.solBase.SetActive (true);
				}	
				// Registers this station so the Bases buttons act on it.
				script.baseSol = GetComponent<baseSol> ();
				script.sector.text = "Sector " + manager.nombresDisplay [manager.sectorActual];
				script.sectorBase.text = "Sector " +  manager.nombresDisplay [manager.sectorActual];
			}
			script.solarium.text = "Solarium: \n"+solarium +"/"+solariumTop;
			script.solariumBase.text = "Solarium: \n"+solarium +"/"+solariumTop;
			if (precio != 0) 
			{
				script.comprameSol.interactable = true;
				script.priceSun.text = precio + " Cr";
			}
			else 
			{
				script.comprameSol.interactable = false;
				script.priceSun.text = "N/A";
			}
			script.probSun.text = (int)prob+" %";
			script.probaSun = (int)prob;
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
	/// <summary>
	/// Clearing open makes the next key press in range take the opening branch.
	/// </summary>
	private void OnTriggerExit(Collider col)
	{
		if (col.CompareTag ("Jugador")) 
		{
			script.enBase = false;
			open = false;
			enBase = false;
		}
	}
	/// <summary>
	/// Reverse of a deposit: one unit leaves the sector's stock for the player, with the same
	/// experience range but no credits.
	/// </summary>
	public void succeed()
	{
		float expFatin = Random.Range (play.expMax/3f, play.expMax/2f);
		mensaje.SetActive (true);
		mensajeText.text = "Has conseguido una unidad de Solarium y " + (int)expFatin + " puntos de experiencia";
		play.exp = play.exp + expFatin;
		manager.solarium [manager.sectorActual]--;
		play.solarium++;
	}
	/// <summary>
	/// Failed raid. Clears the enBase flag in Bases and this station's flags, hides the dialogs,
	/// zeroes health, returns all carried solarium to the sector and lowers carisma by 1. OkBye
	/// must run before the message is shown again, otherwise it would hide the failure text.
	/// </summary>
	public void run()
	{
		script.sol.SetActive (false);
		script.enBase = false;
		script.OkBye ();
		script.BuhBye ();
		open = false;
		enBase = false;
		mensaje.SetActive (true);
		mensajeText.text = "Te han encontrado robando y han destruido tu nave mientras intentabas escapar. Tu nivel de carisma ha bajado.";
		play.vida = 0;
		manager.solarium [manager.sectorActual] = manager.solarium [manager.sectorActual] + play.solarium;
		play.solarium = 0;
		play.carisma--;
	}
}
