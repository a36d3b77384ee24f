/*
 * Per-base trigger that prices goods, rolls missions and upgrade offers, and feeds them into the
 * shared Bases menu. Start computes this base's buy and sell prices from the inventory's base
 * prices and player stats, rolls three upgrade offers and the mission count, and builds the first
 * offer. While the player is inside the trigger, the key toggles the menu. Opening copies prices,
 * the offer and the repair cost into Bases and registers this base there. Closing, by key or by
 * leaving, takes back the player modifiers added on open.
 */
using UnityEngine;

public class BasesMain : MonoBehaviour {

	public KeyCode bases;
	public Bases script;
	public Inventario inv;
	public Jugador player;
	public bool enBase;
	public bool abierto;
	public GameObject aVer;
	public GameObject bas;
	public int[] precio2;
	public int[] precioC;
	public int[] precioV;
	public int accion;
	public int objeto;
	public int cantidadMisiones;
	public int reward;
	public int cantidadReward;
	public int cantidadAccion;
	public bool collected;
	public int[] A;
	public int[] B;
	public int[] C;
	public int[] dificultades;
	public int[] riqueza;

	private void Start()
	{
		script = GameObject.Find ("Camara B").GetComponent<Bases> ();
		inv = GameObject.Find ("Jugador").GetComponent<Inventario>();
		player = GameObject.Find ("Jugador").GetComponent<Jugador>();
		aVer = GameObject.Find ("Player").GetComponent<manager> ().click;
		bas = GameObject.Find ("Player").GetComponent<manager> ().bases;
		for (int i = 0; i < precioC.Length ; i++) 
		{
			// Base price plus a fifth of carisma, truncated. With 100 and carisma 10 this gives
			// 102, so sell lands in 51–71 and buy in 71–122 before venta/compra and bonus are
			// added. The loop runs over precioC, so precio2 and precioV need at least as many
			// entries.
			precio2 [i] = (int)(inv.precio [i] + player.carisma / 5f);
			precioV [i] = (int)(Random.Range (precio2 [i]*0.5f, precio2 [i] * 0.7f)) + (int)player.venta+ (int)player.bonus;
			precioC [i] = (int)(Random.Range (precio2 [i]*0.7f, precio2 [i] * 1.2f)) + (int)player.compra+ (int)player.bonus;
		}
		UpgA();
		UpgB();
		UpgC();
		// 4 to 10; mision spends one immediately to build the first offer.
		cantidadMisiones = Random.Range (4, 11);
		mision ();
	}
	public void mision()
	{
		if (cantidadMisiones >= 0) 
		{
			// Action 0 is paired with the last objeto entry and any other action with an item
			// index 0–10. The reward amount and the action amount are each 1–9. The lowered count
			// is pushed into Bases, whose test for 0 or more gates further accepts.
			accion = Random.Range (0, script.accion.Length);
			if (accion != 0) 
			{
				objeto = Random.Range (0, 11);
			} 
			else 
			{
				objeto = script.objeto.Length - 1;
			}
			reward = Random.Range (0, script.reward.Length);
			cantidadReward = Random.Range (1, 10);
			cantidadAccion = Random.Range (1, 10);
			cantidadMisiones--;
			script.cantidadMisiones = cantidadMisiones;
		}
	}
	public void UpgA()
	{
		// [0] is the required material, 5–19, [1] the material index, [2] the level, 1–2, and [3]
		// the stat selector. Copied element by element, so script.upgA must be at least as long as
		// A.
		A [0] = Random.Range (5, 20);
		A [1] = Random.Range (0,script.prices.Length);
		A [2] = Random.Range (1, 3);
		A [3] = Random.Range (0, script.upg.Length);
		for (int i = 0; i < A.Length; i++) 
		{
			script.upgA [i] = A [i];
		}
	}
	public void UpgB()
	{
		B[0] = Random.Range (5, 20);
		B[1] = Random.Range (0,script.prices.Length);
		B [2] = Random.Range (1, 3);
		B [3] = Random.Range (0, script.upg.Length);
		for (int i = 0; i < B.Length; i++) 
		{
			script.upgB [i] = B [i];
		}
	}
	public void UpgC()
	{
		C[0] = Random.Range (5, 20);
		C[1] = Random.Range (0,script.prices.Length);
		C [2] = Random.Range (1, 3);
		C [3] = Random.Range (0, script.upg.Length);
		for (int i = 0; i < C.Length; i++) 
		{
			script.upgC [i] = C [i];
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Opening adds venta/compra and bonus on top of the prices, and closing subtracts the same
		// amounts. Each open/close pair nets zero only if those stats do not change while the menu
		// is open.
		if (Input.GetKeyUp(bases) && enBase == true) {
			if (abierto == true) {
				bas.SetActive (false);
				abierto = false;
				for (int i = 0; i < precioV.Length; i++) {
					precioV [i] = precioV [i] - (int)player.venta- (int)player.bonus;
				}
				for (int a = 0; a < precioC.Length; a++) {
					precioC [a] = precioC [a] - (int)player.compra- (int)player.bonus;
				}
			} else {
				for (int a = 0; a < precioC.Length; a++) {
					precioC [a] = precioC [a] + (int)player.compra+ (int)player.bonus;
					script.precios [a].text = precioC [a].ToString () + " Cr";
					script.precio [a] = precioC [a]; 
				}
				for (int i = 0; i < precioV.Length; i++) {
					precioV [i] = precioV [i] + (int)player.venta+ (int)player.bonus;
					script.preciosV [i].text = precioV [i].ToString () + " Cr";
					script.precioV [i] = precioV [i]; 
				}
				script.basesita = GetComponent<BasesMain> ();
				script.cantidadMisiones = cantidadMisiones;
				script.cantidadReward = cantidadReward;
				script.cantidadAccion = cantidadAccion;
				script.accionN = accion;
				script.objetoN = objeto;
				script.rewardN = reward;
				script.precioFix = (int)(player.dinero*(player.vidaMax - player.vida) / player.vidaMax);
				bas.SetActive (true);
				abierto = true;
			}

		}
	}
	private void OnTriggerEnter(Collider otro)
	{
		if (otro.CompareTag ("Jugador")) 
		{
			script.enBase = true;
			enBase = true;
		}
	}

	/// <summary>
	/// Leaving while open removes the modifiers added on open, as the key close does. The menu
	/// itself is hidden by Bases.Update once enBase is false.
	/// </summary>
	private void OnTriggerExit(Collider otro)
	{
		if (otro.CompareTag ("Jugador")) 
		{
			script.abierto = false;
			if (abierto == true) {
				for (int i = 0; i < precioC.Length; i++) {
					precioV [i] = precioV [i] - (int)player.venta- (int)player.bonus;
					precioC [i] = precioC [i] - (int)player.compra- (int)player.bonus;
				}
			}
			abierto = false;
			script.enBase = false;
			enBase = false;
		}
	}
}
