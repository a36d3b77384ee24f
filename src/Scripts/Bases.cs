/*
 * Drives the shared base menus: trading, missions, repair, three upgrade offers, enemy-base raids
 * and solarium stations. When the player opens a base with its key, that base's BasesMain writes
 * its prices, mission offer and repair cost into this object's fields and stores itself in
 * basesita. A baseSol station stores itself in baseSol the same way. The button handlers here then
 * call back into whichever component is stored. Update redraws every label from this state each
 * frame, and it hides the menu whenever enBase is false. The trade handlers share current (the
 * selected item index) and cantidad (the selected quantity). The stepping methods keep cantidad
 * within money, cargo and stock limits before sell or buy commits it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bases : MonoBehaviour {

	public GameObject bas;
	public GameObject vende;
	public GameObject compra;
	public GameObject error;
	public GameObject aVer;
	public bool abierto;
	public bool sellAbierto;
	public bool compraAbierto;
	public bool enBase;
	public int current;
	public int cantidad;
	public Inventario inventory;
	public Jugador player;
	public Text objetoS;
	public Text quantityS;
	public Text objetoB;
	public Text quantityB;
	public Text dinero;
	public Text precioSell;
	public Text precioBuy;
	public Text quest;
	public Text rewardS;
	public BasesMain basesita;
	public int cantidadMisiones;
	public int cantidadReward;
	public int cantidadAccion;
	public int accionN;
	public int objetoN;
	public int rewardN;
	public string[] accion;
	public string[] objeto;
	public string[] reward;
	/// <summary>
	/// Copies of the offer taken in getMe. The unsuffixed offer fields are rewritten each time a
	/// BasesMain opens its menu, so the quest in progress keeps its own values here until Reclama.
	/// </summary>
	private int cantidadMisionesF;
	private int cantidadRewardF;
	private int cantidadAccionF;
	public int accionNF;
	public int objetoNF;
	private int rewardNF;
	public Text questP;
	public Text recom;
	public bool redy;
	public bool onQuest;
	public int avance;
	/// <summary>
	/// Unit buy (precio) and sell (precioV) prices per item, written by BasesMain when its menu
	/// opens and indexed by current like inventory.cantidad.
	/// </summary>
	public int[] precio;
	public int[] precioV ;
	public Text[] precios;
	public Text[] preciosV;
	public int[] cantM;
	public int[] cantP;
	public int[] price;
	public int[] upgrade;
	public string[] upg;
	public string[] prices;
	/// <summary>
	/// Upgrade offers copied from BasesMain. [0] is the material amount required and also the stat
	/// multiplier, [1] is the material index into inventory.cantidad and prices, [2] is the level
	/// shown in the label, and [3] is the stat selector indexing upg.
	/// </summary>
	public int[] upgA;
	public int[] upgB;
	public int[] upgC;
	/// <summary>
	/// Repair cost set by BasesMain on open as money times missing health over max health. With
	/// 1000 Cr, max 100 and health 60 it is 1000*40/100 = 400.
	/// </summary>
	public int precioFix;
	public Text fixPrice;
	public Image fixButton;
	public Image misionButton;
	public Text[] Upgs;
	public Text[] Prcs;

	//Enemigo
	public baseEnemiga baseE;
	public GameObject enemiga;
	public GameObject welp;
	public Text welpText;
	//prob
	public Text chance;
	public float prob;

	//Solarium
	public GameObject sol;
	public GameObject mensaje;
	public GameObject buySun;
	public GameObject raidSun;
	public GameObject depositSun;
	public GameObject solBase;
	public Text solarium;
	public Text priceSun;
	public Text probSun;
	public Text sector;
	public Text mensajeText;
	public Text dineroSun;
	public Text textoBuy;
	public Text textoRaid;
	public Text textoDeposit;
	public Text solariumBase;
	public Text sectorBase;
	public int solariumCant;
	public int solariumTop;
	public int precioSunAm;
	public int probaSun;
	public float probSunAm;
	public baseSol baseSol;
	public Button comprameSol;

	private void Start()
	{
		// Initial value only. Each BasesMain overwrites basesita with itself when its menu opens,
		// and getMe and the upgrade handlers call back into the stored one.
		basesita = GameObject.Find ("Camara B").GetComponent<BasesMain> ();
		StartCoroutine (perate ());
	}
	IEnumerator perate()
	{
		yield return new WaitForSeconds (0.5f);
		bas.SetActive (false);
		abierto = false;
	}
	/// <summary>
	/// Accepts the offer while the count is still 0 or more. The offer is copied into the F fields
	/// and progress is reset, then basesita.mision rolls the next offer and lowers the count.
	/// Clearing basesita.abierto makes that base's next key press take its open branch.
	/// </summary>
	public void getMe()
	{
		if (cantidadMisiones >= 0) 
		{
			GameObject.Find ("Player").GetComponent<manager>().qAcc++;
			avance = 0;
			cantidadMisionesF = cantidadMisiones;
			cantidadRewardF = cantidadReward;
			cantidadAccionF = cantidadAccion;
			accionNF = accionN;
			objetoNF = objetoN;
			rewardNF = rewardN;
			onQuest = true;
			redy = false;
			basesita.mision ();
			questP.text = accion [accionNF] + " " + avance.ToString () + "/" + cantidadAccionF.ToString () + " " + objeto [objetoNF];
			recom.text = cantidadRewardF.ToString () + " " + reward [rewardNF];
			basesita.abierto = false;
			bas.SetActive (false);
		} 
	}
	public void fixMe()
	{
		// Repairs only when the cost is affordable and health is below max, adding the cost to the
		// manager's monGas tally before deducting it.
		if (precioFix <= player.dinero && player.vida != player.vidaMax) 
		{
			player.reparar ();
			GameObject.Find ("Player").GetComponent<manager> ().monGas = GameObject.Find ("Player").GetComponent<manager> ().monGas + precioFix;
			player.dinero = player.dinero - precioFix;
			cierra ();
		}
	}
	public void Reclama()
	{
		if (redy) {
			GameObject.Find ("Player").GetComponent<manager>().qCom++;
			onQuest = false;
			// Action index 0 consumes no items, since BasesMain pairs it with the last objeto
			// entry. Any other action removes the required amount of the quest item from stock and
			// from the cargo total.
			if (accionNF != 0) {
				inventory.cantidad [objetoNF] = inventory.cantidad [objetoNF] - cantidadAccionF;
				inventory.tots = inventory.tots - cantidadAccionF;
			}
			inventory.cantidad [rewardNF] = inventory.cantidad [rewardNF] + cantidadRewardF;
			inventory.tots = inventory.tots + cantidadRewardF;
			// Experience rises by 1 to a quarter of expMax. Credits are the integer roll 10–99
			// plus ten per level, so level 3 pays 40–129, which is also added to monGan.
			player.exp = player.exp+Random.Range(1f, player.expMax/4f);
			float rando = Random.Range (10, 100) + (player.nivel * 10f);
			GameObject.Find ("Player").GetComponent<manager> ().monGan = GameObject.Find ("Player").GetComponent<manager> ().monGan + rando;
			player.dinero = player.dinero + (int)rando;
			avance = 0;
			redy = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (precioFix <= player.dinero)
		{
			fixPrice.color = Color.green;
		}
		else
		{
			fixPrice.color = Color.red;
		}
		if (player.vida == player.vidaMax) 
		{
			fixButton.color = Color.gray;
		} 
		else 
		{
			fixButton.color = Color.green;
		}
		fixPrice.text = precioFix.ToString () + " Cr";

		// Each row shows owned/required material plus the offered stat and level, so upgA/B/C must
		// hold valid material and stat indices.
		Upgs[0].text = inventory.cantidad[upgA[1]].ToString() + "/" + upgA[0].ToString()+" " + prices[upgA[1]];
		Prcs[0].text = upg[upgA[3]] + " lvl +" + upgA[2].ToString();
		Upgs[1].text = inventory.cantidad[upgB[1]].ToString() + "/" + upgB[0].ToString()+" " + prices[upgB[1]];
		Prcs[1].text = upg[upgB[3]] + " lvl +" + upgB[2].ToString();
		Upgs[2].text = inventory.cantidad[upgC[1]].ToString() + "/" + upgC[0].ToString()+" " + prices[upgC[1]];
		Prcs[2].text = upg[upgC[3]] + " lvl +" + upgC[2].ToString();

		if (onQuest) 
		{
			questP.text = accion[accionNF] + " " + avance.ToString() + "/" + cantidadAccionF.ToString() + " " + objeto [objetoNF];
			recom.text = cantidadRewardF.ToString() + " " + reward[rewardNF];
		}
		else 
		{
			questP.text = "No hay ninguna misión activa"; 
			recom.text = "NA";
		}
		// Ready once progress reaches the required count; redy stays true until Reclama clears it.
		if (onQuest && cantidadAccionF <= avance) 
		{
			redy = true;
		}

		// BasesMain.mision lowers the count on each offer it rolls. A base whose Start rolls 4
		// allows four accepts before the count reaches -1 and the button turns gray.
		if (cantidadMisiones >= 0) 
		{
			misionButton.color = Color.green;
			this.quest.text = accion [accionN] + " " + cantidadAccion.ToString () + " " + objeto [objetoN];
			rewardS.text = cantidadReward.ToString () + " " + reward [rewardN];
		}
		else 
		{
			misionButton.color = Color.gray;
			this.quest.text = "Ya no hay mas misiones disponibles!";
			rewardS.text = "N/A";
		}

		// Leaving a base's trigger clears enBase, so the menu is hidden here even if it was open.
		if (enBase == true) 
		{
			aVer.SetActive (true);
		} 
		else 
		{
			bas.SetActive (false);
			aVer.SetActive (false);
		}
		// Totals are the unit price times the selected quantity; a sell price of 30 with cantidad
		// 4 shows Cr 120.
		precioSell.text = "Cr " + (precioV[current]*cantidad).ToString();
		precioBuy.text = "Cr " + (precio[current]*cantidad).ToString();
		dinero.text = "Cr " + player.dinero.ToString ();
		dineroSun.text = "Cr " + player.dinero.ToString ();

		if (upgA [0] <= inventory.cantidad [upgA [1]]) 
		{
			Prcs [0].color = Color.green;
		}
		else 
		{
			Prcs [0].color = Color.red;
		}
		if (upgB [0] <= inventory.cantidad [upgB [1]]) 
		{
			Prcs [1].color = Color.green;
		}
		else 
		{
			Prcs [1].color = Color.red;		
		}
		if (upgC [0] <= inventory.cantidad [upgC [1]]) 
		{
			Prcs [2].color = Color.green;		
		}
		else 
		{
			Prcs [2].color = Color.red;	
		}
		objetoS.text = inventory.nombre [current];
		quantityS.text = cantidad.ToString()+"/"+inventory.cantidad[current].ToString();
		objetoB.text = inventory.nombre [current];
		quantityB.text = cantidad.ToString();
	}
	/// <summary>
	/// Spends the offer A material and raises the stat chosen by upgA[3] by an amount scaled by
	/// upgA[0]. With 12 required and selector 0, vidaMax rises by 120; with selector 4, velGiro
	/// rises by 60. A selector outside 0–4 changes no stat but still spends the material.
	/// basesita.UpgA then rolls a new offer A.
	/// </summary>
	public void upgrA()
	{		
		if (upgA[0] <= inventory.cantidad[upgA[1]]) 
		{	
			if (upgA [3] == 0) 
			{
				player.vidaMax = player.vidaMax + (10 * upgA [0]);
			}
			if (upgA [3] == 1) 
			{
				player.acel = player.acel + upgA [0];
			}
			if (upgA [3] == 2) 
			{
				player.dano = player.dano + upgA [0];
			}
			if (upgA [3] == 3) 
			{
				inventory.tope = inventory.tope + upgA [0];
			}
			if (upgA [3] == 4) 
			{
				player.velGiro = player.velGiro + (5 * upgA [0]);
			}
			inventory.cantidad [upgA [1]] = inventory.cantidad [upgA [1]] - upgA [0];
			inventory.tots = inventory.tots - upgA [0];
			basesita.UpgA ();
		}
	}
	/// <summary>
	/// Same as upgrA for offer B, rerolled by basesita.UpgB.
	/// </summary>
	public void upgrB()
	{
		if (upgB[0] <= inventory.cantidad[upgB[1]]) 
		{
			if (upgB [3] == 0) 
			{
				player.vidaMax = player.vidaMax + (10 * upgB [0]);
			}
			if (upgB [3] == 1) 
			{
				player.acel = player.acel + upgB [0];
			}
			if (upgB [3] == 2) 
			{
				player.dano = player.dano + upgB [0];
			}
			if (upgB [3] == 3) 
			{
				inventory.tope = inventory.tope + upgB [0];
			}
			if (upgB [3] == 4) 
			{
				player.velGiro = player.velGiro + (5 * upgB [0]);
			}
			inventory.cantidad [upgB [1]] = inventory.cantidad [upgB [1]] - upgB [0];
			inventory.tots = inventory.tots - upgB [0];
			basesita.UpgB ();
		}
	}
	/// <summary>
	/// Same as upgrA for offer C, rerolled by basesita.UpgC.
	/// </summary>
	public void upgrC()
	{
		if (upgC [0] <= inventory.cantidad [upgC [1]]) 
		{
			if (upgC [3] == 0) 
			{
				player.vidaMax = player.vidaMax + (10 * upgC [0]);
			}
			if (upgC [3] == 1) 
			{
				player.acel = player.acel + upgC [0];
			}
			if (upgC [3] == 2) 
			{
				player.dano = player.dano + upgC [0];
			}
			if (upgC [3] == 3) 
			{
				inventory.tope = inventory.tope + upgC [0];
			}
			if (upgC [3] == 4) 
			{
				player.velGiro = player.velGiro + (5 * upgC [0]);
			}
			inventory.cantidad [upgC [1]] = inventory.cantidad [upgC [1]] - upgC [0];
			inventory.tots = inventory.tots - upgC [0];
			basesita.UpgC ();
		}
	}
	public void cierra()
	{
		bas.SetActive (false);
		abierto = false;
	}
	/// <summary>
	/// Buy mode steps up only while money covers one more unit and cargo plus the current amount is
	/// below tope. With tope 50 and tots 48 it stops at 2, filling cargo exactly. Sell mode caps at
	/// the stock owned. Both checks run if both panels are open.
	/// </summary>
	public void cantMore()
	{
		if (compraAbierto == true) 
		{
			if (player.dinero >= (cantidad + 1) * precio [current] && inventory.tots + cantidad < inventory.tope) 
			{
				cantidad++;
			} 
		}
		if (sellAbierto == true) 
		{
			if (cantidad < inventory.cantidad [current]) 
			{
				cantidad++;
			}
		}
	}
	/// <summary>
	/// Stepping down from zero wraps to the maximum. For buying, that is the smaller of affordable
	/// units and free cargo; affordable units use integer division, so 1000 Cr at 150 each gives 6.
	/// For selling, it is all owned. If both panels are open, the sell maximum wins because it is
	/// set last.
	/// </summary>
	public void cantLess()
	{
		if (cantidad <= 0) 
		{
			if (compraAbierto == true) 
			{
				if (player.dinero / precio [current] <= inventory.tope - inventory.tots) 
				{
					cantidad = player.dinero / precio [current];
				} 
				else 
				{
					cantidad = (int)(inventory.tope - inventory.tots);
				}
			}
			if (sellAbierto == true) 
			{
				cantidad = inventory.cantidad [current];
			}
		} 
		else 
		{
			cantidad--;
		}
	}
	/// <summary>
	/// Cycles the selection forward, wrapping to 0 after the last item. Resetting cantidad stops a
	/// quantity bounded for one item from being applied to another.
	/// </summary>
	public void nextMat()
	{
		if (current >= inventory.cantidad.Length - 1) 
		{
			current = 0;
		}
		else 
		{
			current++;
		}
		cantidad = 0;
	}
	public void lastMat()
	{
		if (current <= 0) 
		{
			current = inventory.cantidad.Length - 1;
		}
		else 
		{
			current--;
		}
		cantidad = 0;
	}
	public void sellMe()
	{
		if (sellAbierto == true) 
		{
			vende.SetActive (false);
			sellAbierto = false;
		}
		else 
		{
			vende.SetActive (true);
			sellAbierto = true;
		}
		current = 0;
		cantidad = 0;
	}
	public void buyMe()
	{ 
		if (compraAbierto == true) 
		{
			compra.SetActive (false);
			compraAbierto = false;
		}
		else 
		{
			compra.SetActive (true);
			compraAbierto = true;
		}
		current = 0;
		cantidad = 0;
	}
	/// <summary>
	/// Rechecks nothing, relying on cantMore/cantLess having kept cantidad within the stock of
	/// current. Earnings go to monGan and to player money.
	/// </summary>
	public void sell()
	{  
		inventory.cantidad [current] = inventory.cantidad [current] - cantidad;
		inventory.tots = inventory.tots - cantidad;
		GameObject.Find ("Player").GetComponent<manager> ().monGan = GameObject.Find ("Player").GetComponent<manager> ().monGan + precioV [current]*cantidad;
		player.dinero = player.dinero + precioV[current]*cantidad;
		cantidad = 0;
	}
	public void buy()
	{
		// Money is checked again here, but cargo space is not; that bound comes from
		// cantMore/cantLess.
		if (player.dinero >= precio [current] * cantidad) 
		{
			inventory.tots = inventory.tots + cantidad;
			inventory.cantidad [current] = inventory.cantidad [current] + cantidad;
			GameObject.Find ("Player").GetComponent<manager> ().monGas = GameObject.Find ("Player").GetComponent<manager> ().monGas + precio [current]*cantidad;
			player.dinero = player.dinero - precio [current]*cantidad;
			cantidad = 0;
		}
	}
	public void exitEnemiga()
	{
		enemiga.SetActive (false);
		welp.SetActive (false);
		baseE.open = false;
	}
	/// <summary>
	/// Rolls an integer 0–99 and succeeds when prob is at least the roll, so prob 30 wins on 31 of
	/// 100 values.
	/// </summary>
	public void raidEnemigo()
	{
		int aleat = Random.Range (0, 100);
		if (prob >= aleat)
		{
			Debug.Log ("Succeed! " + aleat);
			baseE.succeed ();
		} 
		else
		{
			Debug.Log ("Daño y spawn enemigo! " + aleat);
			baseE.run ();
		}
	}
	public void exitSun()
	{
		sol.SetActive (false);
		solBase.SetActive (false);
		this.baseSol.open = false;
		BuhBye ();
	}
	public void depositSol()
	{
		depositSun.SetActive (true);
		textoDeposit.text = "¿Deseas despositar todo tu Solarium? \n (" + player.solarium + ")";
	}
	/// <summary>
	/// Closes the panels first; depositYes or depositNo then shows the result message.
	/// </summary>
	public void depositar()
	{
		if (player.solarium >0)
		{
			exitSun ();
			this.baseSol.depositYes ();
		}
		else
		{
			exitSun ();
			this.baseSol.depositNo ();
		}
	}
	public void comprarSol()
	{
		buySun.SetActive (true);
		textoBuy.text = "¿Deseas comprar una unidad de Solarium por " + this.baseSol.precio + " creditos?";
	}
	public void raidSolPre()
	{
		raidSun.SetActive (true);
		textoRaid.text = "¿Deseas intentar atacar el sol del sector " + this.baseSol.sectorB + "?";
	}
	/// <summary>
	/// Shows the station message first, then in both branches closes the panels. It either buys one
	/// unit at the station price, cast to int and added to monGas, or reports insufficient credits.
	/// </summary>
	public void BuySun()
	{
		this.baseSol.mensaje.SetActive (true);
		if (this.baseSol.precio <= player.dinero) 
		{
			exitSun ();
			this.baseSol.mensajeText.text = "Compraste una pieza de solarium por " + this.baseSol.precio + " creditos!";
			player.solarium++;
			GameObject.Find ("Player").GetComponent<manager>().monGas = GameObject.Find ("Player").GetComponent<manager>().monGas + (int)this.baseSol.precio;
			player.dinero = player.dinero - (int)this.baseSol.precio;
		} 
		else
		{
			exitSun ();
			this.baseSol.mensajeText.text = "No tienes suficientes créditos!";
		}
	}
	/// <summary>
	/// Same roll as raidEnemigo, but against probaSun, the truncated chance baseSol computed when
	/// its menu opened.
	/// </summary>
	public void raidSol()
	{
		int aleat = Random.Range (0, 100);
		if (probaSun >= aleat)
		{
			exitSun ();
			Debug.Log ("Succeed! " + aleat);
			this.baseSol.succeed ();
		}
		else
		{
			exitSun ();
			Debug.Log ("Daño y spawn enemigo! " + aleat);
			this.baseSol.run ();
		}
	}
	public void OkBye()
	{
		mensaje.SetActive (false);
	}
	/// <summary>
	/// Hides the three solarium confirmation dialogs; the result message is left to OkBye.
	/// </summary>
	public void BuhBye()
	{
		raidSun.SetActive (false);
		buySun.SetActive (false);
		depositSun.SetActive (false);
	}
}
