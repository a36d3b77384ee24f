/*
 * Drives one randomly built enemy ship. Start picks one material per part group and one active
 * piece per slot, then rolls health, damage, speed and ranges scaled from the player's Jugador
 * stats. Each Update first handles death, then runs one of three behaviours chosen by health and
 * distance: flee to a "run"-tagged point and heal, wander among "Nada"-tagged points, or chase and
 * shoot the player. Every behaviour steers the same way, turning toward its goal and pushing
 * forward only when within 10 degrees. Coroutines toggle yendo, can, healing and dispa to pace
 * retargeting, sun avoidance, healing and firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemigo2 : MonoBehaviour
{
    //Partes del enemigo
    public GameObject[] piezasVid;
    public GameObject[] vidrio;
    public Material[] vidrios;
    public GameObject[] piezasAla;
    public GameObject[] piezasCanon;
    public GameObject[] cuerpo;
    public Material[] cuerpos;
    public GameObject[] piezasThr;
    public GameObject[] thrust;
    public Material[] thrusts;
    public GameObject[] piezasDet;
    public GameObject[] detail;
    public Material[] details;

    //variables
    private GameObject clone; //loot
    public GameObject[] loot;
    public int vida;
    public int vidaMax;
    private float dano; //Esto se arregla en start
    private float vel;
    public float time;
    private GameObject bala; //disparo
    public GameObject jugador;
    private Transform player;


    //Deteccion sol
    private Transform sun;
    /// <summary>
    /// can blocks another sun-avoidance retarget until changeSun's cooldown ends.
    /// </summary>
    bool can = true;
    float sol;


    //Ataque
    public Transform canon;
    public GameObject bullet;
    /// <summary>
    /// dispa is false while a shot's cooldown runs. dispMin and dispMax bound the force given to
    /// each bullet.
    /// </summary>
    bool dispa = true;
    private int dispMin;
    private int dispMax;

    //Accion
    private GameObject[] targetHuida;
    /// <summary>
    /// run is the health at or below which the ship flees. healing keeps heal from starting twice.
    /// </summary>
    private int run;
    bool healing;

    //Seguimiento
    float follow;
    float rango;

    //Combate
    float stop;
    float exp;
    float sigue;

    //Pathing
    private GameObject[] target;
    private Bases bases;
    /// <summary>
    /// yendo is true while a wander target is held, and clearing it makes Update pick a new one.
    /// </summary>
    bool yendo;

    private void Start()
    {
        cosoVel = velGiro * Time.deltaTime;
        player = GameObject.Find("Jugador").transform;
        sun = GameObject.Find("Sol").transform;
        jugador = GameObject.Find("Jugador");
        bases = GameObject.Find("Camara B").GetComponent<Bases>();

        //Exp
        exp = UnityEngine.Random.Range(10f, jugador.GetComponent<Jugador>().expMax / 5f);
        // The later rolls near the end of Start replace these values of vel, rango and stop.
        vel = Random.Range(3, 7);
        rango = Random.Range(10, 25);
        stop = Random.Range(5, 10);

        //Asignar materiales
        //Vidrio
        int random = UnityEngine.Random.Range(0, vidrios.Length);
        for(int i = 0; i < vidrio.Length; i++)
        {
            vidrio[i].GetComponent<MeshRenderer>().material = vidrios[random];
        }
        //Cuerpo
        random = UnityEngine.Random.Range(0, cuerpos.Length);
        for (int i = 0; i < cuerpo.Length; i++)
        {
            cuerpo[i].GetComponent<MeshRenderer>().material = cuerpos[random];
        }
        //Propulsores
        random = UnityEngine.Random.Range(0, thrusts.Length);
        for (int i = 0; i < thrust.Length; i++)
        {
            thrust[i].GetComponent<MeshRenderer>().material = thrusts[random];
        }
        //Detalles
        random = UnityEngine.Random.Range(0, details.Length);
        for (int i = 0; i < detail.Length; i++)
        {
            detail[i].GetComponent<MeshRenderer>().material = details[random];
        }

        //ASignar piezas
        //Vidrio
        random = UnityEngine.Random.Range(0, piezasVid.Length);
        piezasVid[random].gameObject.SetActive(true);

        //Alerones
        random = UnityEngine.Random.Range(0, piezasAla.Length);
        piezasAla[random].gameObject.SetActive(true);

        //Thrust
        random = UnityEngine.Random.Range(0, piezasThr.Length);
        piezasThr[random].gameObject.SetActive(true);

        //Details
        random = UnityEngine.Random.Range(0, piezasDet.Length);
        piezasDet[random].gameObject.SetActive(true);

        //Canon
        random = UnityEngine.Random.Range(0, piezasCanon.Length);
        piezasCanon[random].gameObject.SetActive(true);
        // Only the cannon piece is also activated through its Pieza component.
        piezasCanon[random].GetComponent<Pieza>().activa();

        //Velocidad de giro
        velGiro = 1.0f;
        // Random.Range(4, 10) yields 4 to 9. With a player dano of 3 and a roll of 6, health is
        // 18.
        vida = Random.Range(4, 10) * jugador.GetComponent<Jugador>().dano;
        // The player's vidaMax is divided by 8 to 14, so a larger player health pool makes each
        // hit larger.
        dano = jugador.GetComponent<Jugador>().vidaMax / Random.Range(8, 15);
        vel = Random.Range(2f, jugador.GetComponent<Jugador>().acel) * 5f;
        rango = Random.Range(30, 50);
        stop = Random.Range(10, 20);
        dispMin = Random.Range(1000, 1500);
        // With dispMin 1200, dispMax lands between 1200 and 1899.
        dispMax = Random.Range(dispMin, dispMin + 700); //min+700
        vidaMax = vida;
        // With vidaMax 60 the upper bound is 15, so the flee threshold is 10 to 14.
        run = Random.Range(10, vidaMax / 4);
    }

    float cosoVel;
    Vector3 dir;
    Vector3 dirNuevo;
    float velGiro;

    private void Update()
    {
        if(vida <= 0)
        {
            // Drops 1 or 2 items, because the bound 3 is excluded.
            int value = UnityEngine.Random.Range(1, 3);
            for(int i = 0; i < value; i++)
            {
                int lootValue = UnityEngine.Random.Range(0, loot.Length);
                clone = Instantiate(loot[lootValue], transform.position, transform.rotation);
                clone.GetComponent<Rigidbody>().AddForce(clone.transform.forward * UnityEngine.Random.Range(5, 10));
            }
            jugador.GetComponent<Jugador>().exp += exp;
            // Bases only counts the kill toward avance while its accionN is 0.
            if(bases.accionN == 0)
            {
                bases.avance += 1;
            }
            Destroy(gameObject);
        }
        sigue = Vector3.Distance(player.position, transform.position);
        sol = Vector3.Distance(sun.transform.position, transform.position);
        Vector3 targetDir = player.position - transform.position;
        float angle = Vector3.Angle(targetDir, transform.forward);

        // The flee target is chosen once and then kept, because huyendo is only ever set to true.
        if (vida <= run)
        {
            if (!huyendo)
            {
                targetHuida = GameObject.FindGameObjectsWithTag("run");
                randomizer = UnityEngine.Random.Range(0, targetHuida.Length);
                huyendo = true;
            }

            dir = targetHuida[randomizer].GetComponent<Transform>().position - transform.position;
            cosoVel = velGiro*Time.deltaTime;
            // The ship turns at most velGiro*deltaTime radians per frame. At velGiro 1 and 60 fps,
            // that is about 0.017 radians.
            dirNuevo = Vector3.RotateTowards(transform.forward, dir, cosoVel, 0.0f);
            transform.rotation = Quaternion.LookRotation(dirNuevo);

            Vector3 targetDirRUN = targetHuida[randomizer].GetComponent<Transform>().position - transform.position;
            float angleRUN = Vector3.Angle(targetDirRUN, transform.forward);

            follow = Vector3.Distance(targetHuida[randomizer].GetComponent<Transform>().position, transform.position);
            // The ship thrusts only while more than 5 units out and aligned, so it turns before it
            // accelerates. Within 5 units it stops and heals.
            if (follow>=5f)
            {
                if(angleRUN <= 10)
                {
                    GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * vel);
                }
            }
            else
            {
                if (!healing)
                {
                    StartCoroutine(heal());
                }
                
            }
        }

        // && binds tighter than ||, so the ship wanders when it is not fleeing and either the
        // player is beyond rango or Bases reports enBase.
        if (sigue > rango && vida>run || GameObject.Find("Camara B").GetComponent<Bases>().enBase && vida > run)
        {
            // A new point is picked whenever yendo is false. That happens after change's 10 to 19
            // seconds, on arrival within 5 units, or when changeSun fires.
            if (!yendo)
            {
                target = GameObject.FindGameObjectsWithTag("Nada");
                randomizer = UnityEngine.Random.Range(0, target.Length);
                StartCoroutine(change());
            }

            dir = target[randomizer].GetComponent<Transform>().position - transform.position;
            cosoVel = velGiro * Time.deltaTime;
            dirNuevo = Vector3.RotateTowards(transform.forward, dir, cosoVel, 0.0f);
            transform.rotation = Quaternion.LookRotation(dirNuevo);

            Vector3 targetDirNada = target[randomizer].GetComponent<Transform>().position - transform.position;
            float angleNada = Vector3.Angle(targetDirNada, transform.forward);

            follow = Vector3.Distance(target[randomizer].GetComponent<Transform>().position, transform.position);

            // Within 50 units of Sol the ship drops its waypoint and retargets on the next frame.
            if(sol<=50 && can)
            {
                StartCoroutine(changeSun());
            }

            if (follow >= 5f)
            {
                if (angleNada <= 10)
                {
                    GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * vel);
                }
            }
            else
            {
                yendo = false;
            }
            
        }

        // At exactly sigue == rango, neither chase nor wander runs.
        if (sigue < rango && !GameObject.Find("Camara B").GetComponent<Bases>().enBase && vida > run)
        {
            dir = player.position - transform.position;
            cosoVel = velGiro * Time.deltaTime;
            dirNuevo = Vector3.RotateTowards(transform.forward, dir, cosoVel, 0.0f);
            transform.rotation = Quaternion.LookRotation(dirNuevo);

            // Outside stop the ship closes in, and inside stop it fires once aligned. dispa
            // prevents overlapping shots.
            if (sigue >= stop)
            {
                if(angle<=10)
                {
                    GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * vel);
                }
            }
            else if (dispa && angle<=10)
            {
                StartCoroutine(disparo());
                dispa = false;
            }
        }
    }

    /// <summary>
    /// After 7 to 14 seconds, health is restored to full, which lifts vida above run and ends
    /// fleeing.
    /// </summary>
    IEnumerator heal()
    {
        healing = true;
        yield return new WaitForSeconds(Random.Range(7, 15));
        vida = vidaMax;
        huyendo = true;
        healing = false;
    }

    bool huyendo;
    IEnumerator change()
    {
        yendo = true;
        yield return new WaitForSeconds(Random.Range(10, 20));
        yendo = false;
    }
    /// <summary>
    /// can stays false for 5 to 9 seconds, so the sun check cannot retarget every frame.
    /// </summary>
    IEnumerator changeSun()
    {
        can = false;
        yendo = false;
        yield return new WaitForSeconds(Random.Range(5, 10));
        can = true;
    }

    /// <summary>
    /// randomizer indexes whichever waypoint array the active mode uses, and both flee and wander
    /// write it.
    /// </summary>
    int randomizer;
    IEnumerator disparo()
    {
        // Damage is rerolled for each shot. The (int) cast drops the fraction, so 12.9 becomes 12.
        dano = jugador.GetComponent<Jugador>().vidaMax / Random.Range(8, 15);
        bala = Instantiate(bullet, canon.position, canon.rotation);
        bala.GetComponent<Bala>().dano = (int)dano;
        // The bullet is aimed at the player's current position, then pushed along its forward axis
        // with an integer force from dispMin to dispMax minus one.
        bala.transform.LookAt(player);
        bala.GetComponent<Rigidbody>().AddForce(bala.transform.forward * Random.Range(dispMin, dispMax));
        // dispa turns true only after time seconds, and this sets the fire rate.
        yield return new WaitForSeconds(time);
        dispa = true;
    }
}
