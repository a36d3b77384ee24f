/*
 * Runs a character sheet panel that a key shows and hides. Every frame it copies stat counters,
 * caps and player and inventory values into UI texts. The spend methods each cost one player point
 * to raise one capped counter and apply a fixed bonus to the player or inventory. The redo method
 * reverses those bonuses counter by counter, refunds the points and zeroes every counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;

public class Character : MonoBehaviour {

	/// <summary>
	/// The first six fields count the points spent on each stat, and the lim fields cap them. The
	/// redo method relies on these counts to undo exactly what was applied.
	/// </summary>
	public int vida, movimiento, dano, inventario, carisma, tenacidad, limVid, limMov, limDan, limInv, limCar, limTen;
	public Jugador player;
	public Inventario inventory;
	public Text HP, MOV, DMG, CAR, INV, TEN, points, HPTop, MOVTop, DMGTop, CARTop, INVTop, TENTop;
	public KeyCode character;
	public bool abierto;
	public GameObject personaje;
	public Text velP, danP, giroP, life, storage, creds, compra, venta, bonus;

	/// <summary>
	/// The panel starts hidden, matching abierto = false.
	/// </summary>
	void Start () {
		personaje.SetActive (false);
		abierto = false;
	}

	/// <summary>
	/// All texts are rebuilt every frame, so changes made elsewhere to player or inventory show up
	/// without any notification.
	/// </summary>
	void Update () {
		life.text = "Vida: " + player.vida + "/" + player.vidaMax;
		storage.text = "Inventario: " + inventory.tots + "/" + inventory.tope;
		creds.text = "Creditos: " + player.dinero + " Cr";
		compra.text = "Compra: -" + player.compra + " Cr";
		venta.text = "Venta: +" + player.venta + " Cr";
		bonus.text = "Precios base: +" + player.bonus + " Cr";
		points.text = player.puntos.ToString ();
		HP.text = vida.ToString ();
		MOV.text = movimiento.ToString ();
		DMG.text = dano.ToString ();
		INV.text = inventario.ToString ();
		TEN.text = tenacidad.ToString ();
		CAR.text = carisma.ToString ();
		HPTop.text = "/" + limVid.ToString ();
		MOVTop.text = "/" + limMov.ToString ();
		DMGTop.text = "/" + limDan.ToString ();
		INVTop.text = "/" + limInv.ToString ();
		TENTop.text = "/" + limTen.ToString ();
		CARTop.text = "/" + limCar.ToString ();
		danP.text = "Daño: " + player.dano.ToString ();
		velP.text = "Velocidad: " + player.acel.ToString ();
		giroP.text = "Velocidad giro: " + player.velGiro.ToString ();
		// GetKeyUp is true only in the frame the key is released, so one press flips the panel
		// once.
		if (Input.GetKeyUp (character)) {
			if (abierto)
			{
				personaje.SetActive (false);
				abierto = false;
			} else {
				personaje.SetActive (true);
				abierto = true;
			}
		}
	}

	public void Close(){
		personaje.SetActive (false);
		abierto = false;
	}
	/// <summary>
	/// Both guards must pass: the player needs at least one point, and the counter must stay within
	/// its cap. With limDan = 5 and dano = 5, the check is 6 &lt;= 5, so nothing changes and no
	/// point is spent.
	/// </summary>
	public void moreDMG(){
		if (player.puntos-1 >= 0) {
			if (dano + 1 <= limDan) {
				dano++;
				player.puntos--;
				player.dano++;
			}
		}
	}
	/// <summary>
	/// Each movement point adds 0.3 to acel and 0.5 to both velGiro and maxSpeed. The redo method
	/// subtracts the same amounts per point.
	/// </summary>
	public void moreMov(){
		if (player.puntos-1 >= 0) {
			if (movimiento + 1 <= limMov) {
				movimiento++;
				player.puntos--;
				player.acel += .3f;
				player.velGiro += .5f;
				player.maxSpeed += .5f;
			}
		}
	}
	public void moreHP(){
		if (player.puntos-1 >= 0){
			if (vida + 1 <= limVid) {
				vida++;
				player.puntos--;
				// Only the maximum rises, by 10 per point; current vida is untouched.
				player.vidaMax += 10f;
			}
		}
	}
	public void moreInv(){
		if (player.puntos-1 >= 0){
			if (inventario + 1 <= limInv) {
				inventario++;
				player.puntos--;
				// Each inventory point raises the inventory capacity by 5.
				inventory.tope += 5f;
			}
		}
	}
	public void moreTen(){
		if (player.puntos-1 >= 0){
			if (tenacidad + 1 <= limTen) {
				tenacidad ++;
				// Each point gives the player 2 tenacity but counts as 1 in the local counter.
				player.tenacidad += 2;
				player.puntos--;
			}
		}
	}
	public void moreCar(){
		if (player.puntos-1 >= 0){
			if (carisma + 1 <= limCar) {
				carisma++;
				player.carisma++;
				player.puntos--;
			}
		}
	}
	/// <summary>
	/// For each stat, the per-point effect is reversed as many times as the counter says, one point
	/// is returned each time, and then the counter is reset. With movimiento = 3, acel drops by
	/// 0.9, velGiro and maxSpeed drop by 1.5 each, and puntos gains 3.
	/// </summary>
	public void redo(){
		for (int temp = 0; temp < carisma; temp++) {
			player.carisma--;
			player.puntos++;
		}
		carisma = 0;
		for (int temp = 0; temp < tenacidad; temp++) {
			player.tenacidad -= 2;
			player.puntos++;
		}
		tenacidad = 0;
		for (int temp = 0; temp < inventario; temp++) {
			inventory.tope -= 5f;
			player.puntos++;
		}
		inventario = 0;
		for (int temp = 0; temp < vida; temp++) {
			player.vidaMax -= 10f;
			player.puntos++;
		}
		vida = 0;
		for (int temp = 0; temp < movimiento; temp++) {
			player.acel -= .3f;
			player.velGiro -= .5f;
			player.maxSpeed -= .5f;
			player.puntos++;
		}
		movimiento = 0;
		for (int temp = 0; temp < dano; temp++) {
			player.dano--;
			player.puntos++;
		}
		dano = 0;
	}
}
