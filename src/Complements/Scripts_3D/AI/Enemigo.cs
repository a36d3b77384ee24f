/*
 * Builds an enemy ship with randomly chosen looks and stats that scale with the player's stats and
 * the current sector's difficulty. Each frame it drives a NavMeshAgent through one of three
 * behaviours: flee to a "run"-tagged point and heal when health is low, wander between
 * "Nada"-tagged points when the player is out of range or `enBase` is true, or chase and shoot
 * when the player is close. The fields `vida`, `run` and the flags `huyendo`, `yendo`, `healing`
 * and `dispa` carry state between frames, and the coroutines `heal` and `disparo` reset their
 * flags after a delay. On death it drops loot, grants experience, updates counters and destroys
 * itself, while FixedUpdate caps the rigidbody speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Enemigo : MonoBehaviour {
	public NavMeshAgent agent;
	public GameObject[] piezasVid, vidrio;
	public Material[] vidrios;
	public GameObject[] piezasAla;
	public GameObject[] piezasCanon, cuerpo;
	public Material[] cuerpos;
	public GameObject[] piezasThr,thrust;
	public Material[] thrusts;
	public GameObject[] piezasDet,detail;
	public Material[] details;
	public GameObject[] loot;

	public GameObject jugador;
	public Transform canon;
	public GameObject bullet;
	/// <summary>
	/// `vidaMax` is copied from `vida` at the end of Start, and the damage effects and flee
	/// threshold are fractions of it.
	/// </summary>
	public int vida, vidaMax;
	public float time;
	GameObject clone;
	GameObject bala;
	Transform player, sun;
	public float exp;
	bool can;
	/// <summary>
	/// `sigue` is the current distance to the player, `rango` the detection range, `stop` the
	/// distance at which chasing gives way to aiming and firing, and `follow` the distance to the
	/// current waypoint.
	/// </summary>
	float stop, dano, vel, sigue, sol, follow, rango, maxSpeed;
	int dispMin, dispMax;
	Bases bases;
	Vector3 dir, dirNuevo;
	bool yendo, huyendo, healing;
	/// <summary>
	/// `run` is the health at or below which fleeing starts, drawn between a fifth and a quarter of
	/// `vidaMax`.
	/// </summary>
	int randomizer, run;
	GameObject[] target, targetHuida;
	public manager manager;
	public Jugador play;
	public Character car;

	ParticleSystem humoA, sparksA, humoB, sparksB;
	public GameObject humoObjA, humoObjB, sparksObjA, sparksObjB;
	public AudioClip[] disparos;
	int random;

	/// <summary>
	/// Cleared when a shot starts and set again by `disparo` after `time` seconds, so only one shot
	/// is in flight per cooldown.
	/// </summary>
	bool dispa = true;

	void Start () {
		humoA = humoObjA.GetComponent<ParticleSystem>();
		humoB = humoObjB.GetComponent<ParticleSystem> ();
		sparksA = sparksObjA.GetComponent<ParticleSystem>();
		sparksB = sparksObjB.GetComponent<ParticleSystem>();
		// The shot sound is fixed for this enemy's lifetime; the local `random` declared below
		// shadows this field, so the field keeps this value.
		this.random = Random.Range(0,disparos.Length);
		manager = GameObject.Find ("Player").GetComponent<manager>();
		player = GameObject.Find ("Jugador").transform;
		play = GameObject.Find ("Jugador").transform.GetComponent<Jugador>();
		car = GameObject.Find ("Camara B").transform.GetComponent<Character>();
		sun = GameObject.Find ("Sol").transform;
		jugador = GameObject.Find ("Jugador");
		bases = GameObject.Find ("Camara B").GetComponent<Bases>();
		exp = Random.Range(10f, jugador.GetComponent<Jugador>().expMax/5f);
		// `rango` and `stop` are drawn again further down, so only those later ranges take effect.
		vel = Random.Range (3, 7);
		rango = Random.Range(10, 25);
		stop = Random.Range(5, 10);
		int random = Random.Range (0, vidrios.Length);
		int temp;
		// Every glass part shares one randomly chosen material; the body, thrust and detail loops
		// work the same way.
		for (temp = 0; temp < vidrio.Length; temp ++) {
			vidrio[temp].GetComponent<MeshRenderer> ().material = vidrios[random];
		}
		random = Random.Range (0, cuerpos.Length);
		for (temp = 0;temp < cuerpo.Length;temp ++) {
			cuerpo[temp].GetComponent<MeshRenderer> ().material = cuerpos[random];
		}
		random = Random.Range (0, thrusts.Length);
		for (temp = 0;temp < thrust.Length;temp++) {
			thrust[temp].GetComponent<MeshRenderer> ().material = thrusts[random];
		}
		random = Random.Range (0, details.Length);
		for (temp = 0; temp < detail.Length;temp++) {
			detail[temp].GetComponent<MeshRenderer> ().material = details [random];
		}
		// One variant from each piece group is switched on; the other variants' active state is
		// left as it is.
		random = Random.Range (0, piezasVid.Length);
		piezasVid [random].SetActive (true);
		random = Random.Range (0, piezasAla.Length);
		piezasAla [random].SetActive (true);
		random = Random.Range (0, piezasThr.Length);
		piezasThr [random].SetActive (true);
		random = Random.Range (0,piezasDet.Length);
		piezasDet [random].SetActive (true);
		random = Random.Range (0, piezasCanon.Length);
		piezasCanon [random].SetActive (true);
		piezasCanon [random].GetComponent<Pieza> ().activa ();
		// The current sector's difficulty picks the stat band. Example: with `play.dano` 10 and
		// `car.dano` 5, a difficulty below 5 gives `vida` from the integer Range(40, 90), which
		// excludes 90.
		if (manager.dificultades [manager.sectorActual] < 5) {
			vida = Random.Range (play.dano * 5 - car.dano * 2, play.dano * 10 - car.dano * 2);
			dano = Random.Range ((play.vidaMax - car.vida) / 15f, (play.vidaMax - car.vida) / 11f);
			vel = Random.Range (play.acel * .5f, play.acel * .7f);
		}
		if (manager.dificultades [manager.sectorActual] >= 5 && manager.dificultades [manager.sectorActual] <= 6) {
			vida = Random.Range (play.dano * 7 - car.dano * 2, play.dano * 12 - car.dano * 2);
			dano = Random.Range ((play.vidaMax - car.vida) / 12f, (play.vidaMax - car.vida) / 10f);
			vel = Random.Range (play.acel * .9f, play.acel * .9f);
		}
		if (manager.dificultades [manager.sectorActual] > 6) {
			vida = Random.Range (play.dano * 10 - car.dano * 2, play.dano * 15 - car.dano * 2);
			dano = Random.Range ((play.vidaMax - car.vida) / 10f, (play.vidaMax - car.vida) / 7f);
			vel = Random.Range (play.acel * .8f, play.acel * 1.2f);
		}
		// FixedUpdate clamps the rigidbody velocity to this value.
		maxSpeed = play.maxSpeed * .75f;
		vel = vel / 2;
		rango = Random.Range(30, 50);
		stop = Random.Range(10, 20);
		// These bound the force applied to each bullet; `dispMax` lies between `dispMin` and
		// `dispMin + 700`.
		dispMin = Random.Range (1000, 1200);
		dispMax = Random.Range (dispMin, dispMin + 700);
		vidaMax = vida;
		// Example: with `vidaMax` 100, `run` falls in 20 to 24.
		run = Random.Range (vidaMax / 5, vidaMax / 4);
		agent.speed = vel;
	}
		
	void Update () {
		// Destroy takes effect at the end of the frame, so the rest of this Update still runs once
		// after death.
		if (vida <= 0) {
			GameObject.Find ("Player").GetComponent<manager> ().enem++;
			// The integer Range excludes 3, so one or two loot items drop.
			int numero = Random.Range(1,3);
			for (int temp = 0; temp < numero; temp ++){
				int elegido = Random.Range(0, loot.Length);
				clone = Instantiate(loot[elegido], transform.position, transform.rotation);
				clone.GetComponent<Rigidbody>().AddForce(clone.transform.forward * Random.Range(5,10));
			}
			GameObject.Find ("Player").GetComponent<manager> ().expGet += exp;
			// If `exp` fits in what remains to the next level, it is added directly; otherwise the
			// level-up path runs.
			if (exp < jugador.GetComponent<Jugador> ().expMax - jugador.GetComponent<Jugador> ().exp) {
				jugador.GetComponent<Jugador> ().exp += exp;
			} else {
				exp = jugador.GetComponent<Jugador>().expMax - jugador.GetComponent<Jugador>().exp - exp;
				jugador.GetComponent<Jugador> ().subeNivel ();
				jugador.GetComponent<Jugador> ().exp += -exp;
			}
			if (bases.accionNF == 0) {
				bases.avance++;
			}
			manager.eneAct--;
			Destroy (gameObject);
		}

		// At half health or more all damage effects are off. From 40% to 50%, smoke and sparks A
		// show; from 30% to 40%, sparks B are added; below 30%, all four run.
		if (vida >= vidaMax * .5f) {
			humoObjA.SetActive (false);
			sparksObjA.SetActive(false);
			humoObjB.SetActive (false);
			sparksObjB.SetActive(false);
		}
		if (vida >= vidaMax * .4f && vida < vidaMax * .5f) {
			humoObjA.SetActive(true);
			sparksObjA.SetActive(true);
			humoA.emissionRate = 5f;
			sparksA.emissionRate = 10f;
		}
		if (vida >= vidaMax * .3f && vida < vidaMax * .4f) {
			humoObjA.SetActive(true);
			sparksObjA.SetActive(true);
			sparksObjB.SetActive(true);
			humoA.emissionRate = 10f;
			sparksA.emissionRate = 20f;
			sparksB.emissionRate = 10f;
		}
		if (vida < vidaMax * .3f) {
			humoObjA.SetActive(true);
			humoObjB.SetActive(true);
			sparksObjA.SetActive(true);
			sparksObjB.SetActive(true);
			humoA.emissionRate = 10f;
			humoB.emissionRate = 10f;
			sparksB.emissionRate = 10f;
			sparksA.emissionRate = 20f;
		}

		sigue = Vector3.Distance (player.position, transform.position);
		sol = Vector3.Distance (sun.position, transform.position);

		Vector3 targetDir = player.position - gameObject.transform.position;
		float angle = Vector3.Angle (targetDir, gameObject.transform.forward);
		// When fleeing starts, a random "run" target is chosen once. The enemy moves there until
		// within 5 units, then starts a single heal.
		if (vida <= run) { 
			if (huyendo == false) {
				Debug.Log ("nigeroooo");
				target = GameObject.FindGameObjectsWithTag ("run");
				randomizer = Random.Range (0, target.Length);
				Debug.Log (target [randomizer].name);
				huyendo = true;
			}
			follow = Vector3.Distance (target [randomizer].GetComponent<Transform> ().position, transform.position);
			Vector3 correr = target [randomizer].GetComponent<Transform> ().position;
			if (follow >= 5) {
				agent.SetDestination (correr);
			} else if (healing == false){
				StartCoroutine (heal ());
			}
		}
		// `&&` binds tighter than `||`, so this branch needs `vida > run` together with either the
		// player beyond `rango` or `enBase` true. Reaching within 5 units clears `yendo`, so a new
		// waypoint is picked on the next frame.
		if (sigue > rango && vida > run || GameObject.Find ("Camara B").GetComponent<Bases> ().enBase == true && vida > run) {
			if (yendo == false) {
				target = GameObject.FindGameObjectsWithTag ("Nada");
				randomizer = Random.Range (0, target.Length);
				yendo = true;
			}
			follow = Vector3.Distance (target [randomizer].GetComponent<Transform> ().position, transform.position);
			Vector3 buscar = target [randomizer].GetComponent<Transform> ().position;
			if (follow >= 5) {
				agent.SetDestination (buscar);
			} else {
				yendo = false;
			}
		}
		// Beyond `stop` the enemy chases. Closer in, it fires if ready and the player is within 10
		// degrees of forward; otherwise it turns toward the player.
		if (sigue < rango && GameObject.Find("Camara B").GetComponent<Bases>().enBase == false && vida > run) {
			if (sigue >= stop) {
				agent.SetDestination (player.position);
			} else if (dispa == true && angle <= 10) { 
				StartCoroutine (disparo ());
				dispa = false;
			} else {
				Vector3 direccion = (player.position - transform.position).normalized;
				//create the rotation we need to be in to look at the target
				Quaternion lookRotation = Quaternion.LookRotation (direccion);
				//rotate us over time according to speed until we are in the required rotation
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 2f);
			}
		}

	}

	void FixedUpdate () {
		// Rescales the velocity to `maxSpeed` and keeps its direction.
		if (gameObject.GetComponent<Rigidbody> ().velocity.magnitude > maxSpeed) {
			gameObject.GetComponent<Rigidbody> ().velocity = gameObject.GetComponent<Rigidbody> ().velocity.normalized * maxSpeed;
		}
	}

	/// <summary>
	/// The wait is 7 to 14 seconds. Restoring full health lifts `vida` above `run`, which ends the
	/// flee branch.
	/// </summary>
	IEnumerator heal(){
		healing = true;
		yield return new WaitForSeconds (Random.Range(7, 15));
		vida = vidaMax;
		huyendo = false;
		healing = false;
	}

	IEnumerator disparo(){
		GetComponent<AudioSource>().pitch = Random.Range(0.5f,1);
		GetComponent<AudioSource>().PlayOneShot(disparos[random]);
		bala = Instantiate (bullet, canon.position, canon.rotation);
		// Truncates the float damage toward zero.
		bala.GetComponent<Bala>().dano = (int)dano;
		// Aims the bullet at the player's current position rather than along the cannon's facing.
		bala.transform.LookAt (player);
		bala.GetComponent<Rigidbody>().AddForce(bala.transform.forward * Random.Range(dispMin, dispMax));
		yield return new WaitForSeconds (time);
		dispa = true;
	}
}
