/*
 * Drives a player ship built on a Rigidbody, using keys set in the inspector. Update reads input
 * to show thruster objects, apply turning torque and angular damping, and fire shots through a
 * cooldown coroutine. It also refreshes the HP and XP bars, the cargo warnings and the damage
 * particles from vida, exp and Inventario. FixedUpdate applies thrust and clamps speed, and
 * LateUpdate pins the ship to y = 0 with yaw only. When vida reaches zero, Update opens the death
 * panel and prices the options chosen through the allMoney, lvlTimesK and halfSP toggles;
 * repairDead or newShip then carries out the choice. The positioning coroutines wait 0.5 s and
 * then copy the transform of a chosen spawn object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Jugador : MonoBehaviour
{
    public manager manager;
    public bool canMove = true;

    public bool can;

    public float acel;
    public float velGiro;
    public float desaGiro;
    public float desa;

    public float spm;
    public float spt;
    public float espera;

    public float tenacidad;
    public float carisma;
    public float compra;
    public float venta;
    public float bonus;
    public float precio;

    public float maxSpeed;

    public GameObject avan;
    public GameObject avanb;
    public GameObject avanc;
    public GameObject reve;
    public GameObject girIz;
    public GameObject girDer;
    public GameObject canon;
    public Rigidbody player;
    public Rigidbody bala;
    public Rigidbody clone;

    public int dano;

    public KeyCode ad;
    public KeyCode at;
    public KeyCode iz;
    public KeyCode der;
    public KeyCode disp;

    public float vida;
    public float vidaMax;
    public float exp;
    public float expMax;
    public float nivel;
    public int puntos;
    public int dinero;

    public Image HP;
    public Image XP;
    public Text lvl;
    public Text money;
    public GameObject spNone;
    public GameObject spAlm;

    public GameObject inter;
    public GameObject death;

    public bool canFor;
    public AudioClip forw;
    public AudioClip[] fix;
    public AudioClip[] disparos;
    public int solarium;
    public GameObject[] spawns;
    /// <summary>
    /// Chosen once in Start, so every shot this object fires plays the same clip from disparos.
    /// </summary>
    private int random;

    /// <summary>
    /// Cached in Start from the humo and sparks objects so that Update can set emissionRate each
    /// frame without GetComponent.
    /// </summary>
    private ParticleSystem humoA;
    private ParticleSystem sparksA;
    private ParticleSystem humoB;
    private ParticleSystem sparksB;

    public GameObject humoObjA;
    public GameObject humoObjB;
    public GameObject sparksObjA;
    public GameObject sparksObjB;
    public GameObject ded;
    /// <summary>
    /// Spent by one each time the whole-balance repair is used; once it reaches 0, Update disables
    /// allTog.
    /// </summary>
    public int left;
    public bool all;
    public bool lvlK;
    public bool SP;
    public Toggle allTog;
    public Toggle lvlTog;
    public Toggle SPTog;
    public Button doMePls;
    public Button ship;

    public Text precioAll;
    public Text precioLvl;
    public Text SPReturn;
    public Text retire;
    public Scrollbar returnSPCount;
    /// <summary>
    /// Update recomputes it every frame while SPTog is on, as the slider value times nivel;
    /// atarashiShip charges 250 Cr per unit of it.
    /// </summary>
    private float returnMySp;

    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with ints excludes the upper bound, so this index stays within disparos
        // when the array is not empty.
        random = Random.Range(0, disparos.Length);
        // Runs up to its first yield before the particle lookups below. It touches only the
        // thruster objects and UI text, so it does not need the cached systems.
        StartCoroutine(spawn());

        humoA = humoObjA.GetComponent<ParticleSystem>();
        humoB = humoObjB.GetComponent<ParticleSystem>();
        sparksA = sparksObjA.GetComponent<ParticleSystem>();
        sparksB = sparksObjB.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Zeroes the progression stats and sets maxSpeed back to 20. desa, desaGiro, spm, spt, dinero
    /// and left are left as they are, and compra, venta and bonus are rebuilt from carisma on the
    /// next Update anyway.
    /// </summary>
    public void restart()
    {
        acel = 0;
        velGiro = 0;
        espera = 0;
        tenacidad = 0;
        carisma = 0;
        compra = 0;
        venta = 0;
        bonus = 0;
        precio = 0;
        maxSpeed = 20;
        dano = 0;
        vida = 0;
        vidaMax = 0;
        exp = 0;
        expMax = 0;
        nivel = 0;
        puntos = 0;
    }

    public void go()
    {
        StartCoroutine(pos());
    }

    public void tdnSpawn()
    {
        StartCoroutine(posTDN());
    }

    /// <summary>
    /// After 0.5 s, picks the manager's spawn array that matches manager.last from 1 to 9. Any
    /// other value keeps whatever array spawns already holds. manager.which is used directly as the
    /// index, so it must be in range for that array.
    /// </summary>
    public IEnumerator posTDN()
    {
        yield return new WaitForSeconds(0.5f);

        if (manager.last == 1)
        {
            spawns = manager.spawns1;
        }
        if (manager.last == 2)
        {
            spawns = manager.spawns2;
        }
        if (manager.last == 3)
        {
            spawns = manager.spawns3;
        }
        if (manager.last == 4)
        {
            spawns = manager.spawns4;
        }
        if (manager.last == 5)
        {
            spawns = manager.spawns5;
        }
        if (manager.last == 6)
        {
            spawns = manager.spawns6;
        }
        if (manager.last == 7)
        {
            spawns = manager.spawns7;
        }
        if (manager.last == 8)
        {
            spawns = manager.spawns8;
        }
        if (manager.last == 9)
        {
            spawns = manager.spawns9;
        }

        int rand = manager.which;

        gameObject.GetComponent<Transform>().position = spawns[rand].GetComponent<Transform>().position;
        gameObject.GetComponent<Transform>().rotation = spawns[rand].GetComponent<Transform>().rotation;
    }

    public IEnumerator pos()
    {
        yield return new WaitForSeconds(0.5f);

        // This local array hides the spawns field, so a random start here does not disturb the
        // array used by posTDN.
        GameObject[] spawns = GameObject.FindGameObjectsWithTag("Inicio");
        int rand = Random.Range(0, spawns.Length);

        gameObject.GetComponent<Transform>().position = spawns[rand].GetComponent<Transform>().position;
        gameObject.GetComponent<Transform>().rotation = spawns[rand].GetComponent<Transform>().rotation;
    }

    IEnumerator spawn()
    {
        avan.SetActive(false);
        avanb.SetActive(false);
        avanc.SetActive(false);
        reve.SetActive(false);
        girIz.SetActive(false);
        girDer.SetActive(false);
        vida = vidaMax;
        lvl.text = nivel.ToString();
        yield return new WaitForSeconds(0.15f);
        // GameObject.Find returns only active objects, so "Viaja" must still be active when the
        // 0.15 s wait ends.
        GameObject texto = GameObject.Find("Viaja");
        texto.SetActive(false);
        // go() waits a further 0.5 s before moving the ship, so placement happens about 0.65 s
        // after Start.
        go();
    }

    /// <summary>
    /// Choosing the whole-balance option clears the level-priced one; Update mirrors both flags
    /// onto the toggles every frame, which keeps them mutually exclusive.
    /// </summary>
    public void allMoney(bool activo)
    {
        all = activo;
        lvlK = false;
    }

    public void lvlTimesK(bool activo)
    {
        lvlK = activo;
        all = false;
    }

    public void halfSP(bool activo)
    {
        SP = activo;
    }

    /// <summary>
    /// LoadScene does its work on a later frame. The 0.1 s wait inside repairDeadShip lets the new
    /// scene load before the coroutine looks up Camara B, Jugador and the Inicio spawns.
    /// </summary>
    public void repairDead()
    {
        manager.sectorActual = manager.home;
        SceneManager.LoadScene("sectores");
        manager.textoNivel.SetActive(false);
        StartCoroutine(repairDeadShip());
    }

    IEnumerator repairDeadShip()
    {
        yield return new WaitForSeconds(0.1f);

        // The two payment modes: the whole-balance mode takes all of dinero and uses up one of
        // left, and the level mode subtracts precio as set on death (for example nivel 3 gives
        // 1500 Cr).
        if (all == true)
        {
            dinero = 0;
            left--;
        }
        if (lvlK == true)
        {
            dinero -= (int)precio;
        }




        GameObject.Find("Camara B").GetComponent<Bases>().enBase = false;
        // A repair here costs the level and every cargo count in Inventario as well as the
        // payment.
        nivel = 0;
        GameObject[] spawns = GameObject.FindGameObjectsWithTag("Inicio");
        for (int a = 0; a < GameObject.Find("Jugador").GetComponent<Inventario>().cantidad.Length; a++)
        {
            GameObject.Find("Jugador").GetComponent<Inventario>().cantidad[a] = 0;
        }
        int rand = Random.Range(0, spawns.Length);

        gameObject.GetComponent<Transform>().position = spawns[rand].GetComponent<Transform>().position;
        gameObject.GetComponent<Transform>().rotation = spawns[rand].GetComponent<Transform>().rotation;

        // camara.tiempo is set to 1.0 while the repair sounds play and to 0.1 once they finish.
        GameObject.Find("Camara B").GetComponent<camara>().tiempo = 1.0f;

        vida = vidaMax;
        ded.SetActive(false);
        canMove = true;
        all = false;
        lvlK = false;

        // The upper bound is exclusive, so 3 to 6 sounds play at 0.8 s each, which delays the
        // death animation and the camara reset by about 2.4 to 4.8 s.
        int random = Random.Range(3, 7);
        for (int i = 0; i < random; i++)
        {
            int random2 = Random.Range(0, fix.Length);
            GetComponent<AudioSource>().volume = 0.01f;
            GetComponent<AudioSource>().PlayOneShot(fix[random2]);
            yield return new WaitForSeconds(0.8f);
            GetComponent<AudioSource>().Stop();
        }
        manager.cantFixes += 1;

        death.GetComponent<Animation>().Play("muerteB");
        GameObject.Find("Camara B").GetComponent<camara>().tiempo = 0.1f;

    }

    public void reparar()
    {
        StartCoroutine(repair());
    }

    /// <summary>
    /// Locks movement for 5 to 9 rounds of 0.8 s. Each round adds a random 10 to 25 percent of the
    /// health still missing; for example, with vidaMax 200 and vida 100 the first round adds 10 to
    /// 25. vida is forced to vidaMax at the end, so the rounds only shape how the bar fills.
    /// </summary>
    IEnumerator repair()
    {
        canMove = false;
        int random = Random.Range(5, 10);
        for (int i = 0; i < random; i++)
        {
            float vidaAdd = Random.Range((vidaMax - vida) * 0.1f, (vidaMax - vida) * 0.25f);
            vida += vidaAdd;
            int random2 = Random.Range(0, fix.Length);
            GetComponent<AudioSource>().volume = 0.01f;
            GetComponent<AudioSource>().PlayOneShot(fix[random2]);
            yield return new WaitForSeconds(0.8f);
            GetComponent<AudioSource>().Stop();
        }
        int random3 = Random.Range(0, fix.Length);
        GetComponent<AudioSource>().PlayOneShot(fix[random3]);
        // The volume is lowered after PlayOneShot starts, so the final clip begins at 0.01 and the
        // AudioSource is left at 0.002 for later sounds.
        GetComponent<AudioSource>().volume = 0.002f;
        canMove = true;
        vida = vidaMax;
    }

    public void newShip()
    {
        StartCoroutine(atarashiShip());
    }

    /// <summary>
    /// Passes the SP choice to the manager, then hides the death panel and plays the fade before
    /// handing over. With SP on, moneyLeft is dinero minus 250 Cr per extra point; for example,
    /// dinero 1000 and returnMySp 2 gives 500. manager.Niu is called last, after moneyLeft is set.
    /// </summary>
    IEnumerator atarashiShip()
    {
        manager.extra = SP;
        ded.SetActive(false);
        death.GetComponent<Animation>().Play("muerteB");
        yield return new WaitForSeconds(0.1f);

        manager.fade.GetComponent<Animation>().Play("fullFade");
        yield return new WaitForSeconds(0.1f);
        if(SP == true)
        {
            manager.moneyLeft = dinero - ((int)returnMySp * 250);
        }
        else
        {
            manager.moneyLeft = dinero;
        }
        manager.Niu();
    }

    /// <summary>
    /// Each level adds 100 to expMax and vidaMax, refills vida and grants one point. exp resets to
    /// 0, so any surplus above expMax is dropped.
    /// </summary>
    public void subeNivel()
    {
        nivel += 1;
        exp = 0;
        expMax += 100;
        vidaMax += 100;
        vida = vidaMax;
        puntos += 1;
        lvl.text = nivel.ToString();
    }

    /// <summary>
    /// Unlike subeNivel, this sets expMax back to a fixed 100 and leaves vidaMax and puntos
    /// unchanged.
    /// </summary>
    public void lvlRestart()
    {
        nivel = 0;
        exp = 0;
        expMax = 100;
        lvl.text = nivel.ToString();
    }

    void LateUpdate()
    {
        // Removes any pitch or roll and height that physics added during the frame, so the ship
        // turns only about y and stays on the y = 0 plane.
        transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        // Derived every frame from carisma; for example, carisma 20 gives compra 2, venta 1 and
        // bonus 4.
        compra = carisma / 10;
        venta = compra / 2;
        bonus = carisma / 5;
        // The toggles are overwritten from all and lvlK each frame, so their state follows the
        // callbacks and not direct clicks alone.
        allTog.isOn = all;
        lvlTog.isOn = lvlK;

        if ((left == 0 || nivel > 5) == true)
        {
            allTog.interactable = false;
            allTog.isOn = false;
        }

        if ((allTog.isOn == true || lvlTog.isOn == true) == true)
        {
            doMePls.interactable = true;
        }
        if ((allTog.isOn == false && lvlTog.isOn == false) == true)
        {
            doMePls.interactable = false;
        }

        money.text = "Cr " + dinero.ToString();
        // Cargo warning bands: below 75 percent of tope both are hidden; from 75 percent up to,
        // but not at, tope spAlm shows; at or above tope spNone shows. For example, with tope 40,
        // a tots of 30 shows spAlm and 40 shows spNone.
        if(gameObject.GetComponent<Inventario>().tots < gameObject.GetComponent<Inventario>().tope * 0.75)
        {
            spNone.SetActive(false);
            spAlm.SetActive(false);
        }
        if ((gameObject.GetComponent<Inventario>().tots >= gameObject.GetComponent<Inventario>().tope * 0.75 && gameObject.GetComponent<Inventario>().tots != gameObject.GetComponent<Inventario>().tope))
        {
            spNone.SetActive(false);
            spAlm.SetActive(true);
        }
        if (gameObject.GetComponent<Inventario>().tots >= gameObject.GetComponent<Inventario>().tope)
        {
            spNone.SetActive(true);
            spAlm.SetActive(false);
        }

        HP.fillAmount = vida / vidaMax;
        XP.fillAmount = exp / expMax;

        // Damage bands by share of vidaMax: at 50 percent or more all effects are off; from 40 to
        // 50 only the A pair runs; from 30 to 40 sparks B is added; below 30 all four run at
        // higher rates.
        if (vida >= vidaMax * 0.5f)
        {
            humoObjA.SetActive(false);
            sparksObjA.SetActive(false);
            humoObjB.SetActive(false);
            sparksObjB.SetActive(false);
        }
        if (vida >= vidaMax * 0.4f && vida < vidaMax * 0.5f)
        {
            humoObjA.SetActive(true);
            sparksObjA.SetActive(true);
            humoA.emissionRate = 10;
            sparksA.emissionRate = 20;
        }
        if (vida >= vidaMax * 0.3f && vida < vidaMax * 0.4f)
        {
            humoObjA.SetActive(true);
            sparksObjA.SetActive(true);
            sparksObjB.SetActive(true);
            humoA.emissionRate = 15;
            sparksA.emissionRate = 40;
            sparksB.emissionRate = 20;
        }
        if (vida < vidaMax * 0.3f)
        {
            humoObjA.SetActive(true);
            humoObjB.SetActive(true);
            sparksObjA.SetActive(true);
            sparksObjB.SetActive(true);
            humoA.emissionRate = 15;
            humoB.emissionRate = 15;
            sparksB.emissionRate = 40;
            sparksA.emissionRate = 40;
        }

        // vida is raised to 1 right away so this block runs once per death and not every frame.
        // The panel stays open because canMove is false and the repair or new-ship buttons take
        // over.
        if (vida <= 0)
        {
            manager.deds += 1;
            ded.SetActive(true);
            death.GetComponent<Animation>().Play("muerte");
            vida = 1;
            canMove = false;
            // The level-based price is 500 Cr per level, with a minimum of 500 at level 0, and its
            // toggle is disabled when dinero cannot cover it.
            if (nivel != 0)
            {
                precio = (int)nivel * 500;
            }
            else
            {
                precio = 500;
            }
            if(dinero < precio)
            {
                lvlTog.interactable = false;
            }
            else
            {
                lvlTog.interactable = true;
            }
            // The whole-balance option shows the current balance as its price, or 100 Cr when
            // dinero is below 100, in which case the option is disabled.
            if (dinero < 100)
            {
                precioAll.text = "100 Cr [" + left + "]";
                allTog.interactable = false;
            }
            else
            {
                precioAll.text = dinero + " Cr [" + left + "]";
                allTog.interactable = true;
            }
            precioLvl.text = precio + " Cr";

            retire.text = "Enemigos derrotados: " + manager.enem + "\n";
            retire.text += "Muertes: " + manager.deds + "\n";
            retire.text += "Quests completadas: " + manager.qCom + "\n";
            retire.text += "Quests aceptadas: " + manager.qAcc + "\n";
            retire.text += "Dinero gastado: " + manager.monGas + "\n";
            retire.text += "Dinero ganado: " + manager.monGan + "\n";
            retire.text += "Disparos: " + manager.disp + "\n";
            retire.text += "Puntería: " + manager.acu / manager.disp * 100 + "%\n";
            retire.text += "Recursos conseguidos: " + manager.rec + "\n";
            retire.text += "Experiencia conseguida: " + manager.expGet + "\n";
            retire.text += "Cantidad de reparaciones: " + manager.cantFixes;

            // Setting enBase also blocks firing, because the shoot check further down requires it
            // to be false.
            GameObject.Find("Camara B").GetComponent<Bases>().enBase = true;

        }
        // With numberOfSteps at nivel + 1, the slider snaps to multiples of 1/nivel, so returnMySp
        // moves in whole steps from 0 to nivel; for example, nivel 4 and value 0.5 give 2 SP
        // costing 500 Cr. The ship button is disabled when that cost exceeds dinero.
        if (SPTog.isOn == true)
        {
            returnSPCount.interactable = true;
            returnSPCount.numberOfSteps = (int)nivel + 1;
            returnMySp = (returnSPCount.value * nivel);
            SPReturn.text = "Extra SP: " + returnMySp + " x " + returnMySp * 250 + " Cr";
            manager.extraSP = (int)returnMySp;
            manager.precioSP = ((int)returnMySp * 250);
            
            if(returnMySp * 250 > dinero)
            {
                ship.interactable = false;
            }
            else
            {
                ship.interactable = true;
            }
        }

        else
        {
            returnSPCount.interactable = false;
            SPReturn.text = "Extra SP: N/A";
        }

        if(exp >= expMax)
        {
            subeNivel();
        }
        // Linear drag is copied from desa every frame, so changes to desa apply at once.
        player.drag = desa;

        // The forward key only shows the thrusters and plays sound here; the force itself is added
        // in FixedUpdate. canFor lets the engine clip start once, then again after 0.8 s or after
        // a movement key is released. Pressing any movement key also clears isKinematic so the
        // body responds to forces again.
        if (Input.GetKey(ad) && canMove == true)
        {
            if(canFor == true)
            {
                canFor = false;
                GetComponent<AudioSource>().pitch = 0.5f;
                StartCoroutine(delaySound());
            }
            avan.SetActive(true);
            avanb.SetActive(true);
            avanc.SetActive(true);
            if (gameObject.GetComponent<Rigidbody>().isKinematic == true)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        else
        {
            avan.SetActive(false);
            avanb.SetActive(false);
            avanc.SetActive(false);
        }

        if (Input.GetKey(at) && canMove == true)
        {
            if (canFor == true)
            {
                canFor = false;
                GetComponent<AudioSource>().pitch = 1f;
                StartCoroutine(delaySound());
            }
            reve.SetActive(true);
            if (gameObject.GetComponent<Rigidbody>().isKinematic == true)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        else
        {
            reve.SetActive(false);
        }

        if (Input.GetKey(iz) && canMove == true)
        {
            if (canFor == true)
            {
                canFor = false;
                GetComponent<AudioSource>().pitch = 1f;
                StartCoroutine(delaySound());
            }
            // Turning torque is applied in Update and scaled by deltaTime, so its strength per
            // second does not depend on the frame rate.
            player.AddTorque(Vector3.up * -velGiro * Time.deltaTime);
            girIz.SetActive(true);
            if (gameObject.GetComponent<Rigidbody>().isKinematic == true)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        else
        {
            girIz.SetActive(false);
        }
        // Releasing any movement key cuts the engine sound and allows the next press to restart it
        // at once.
        if (Input.GetKeyUp(der) || Input.GetKeyUp(iz) || Input.GetKeyUp(ad) || Input.GetKeyUp(at))
        {
            GetComponent<AudioSource>().Stop();
            canFor = true;
        }
        if (Input.GetKey(der) && canMove == true)
        {
            if (canFor == true)
            {
                canFor = false;
                GetComponent<AudioSource>().pitch = 1f;
                StartCoroutine(delaySound());
            }
            player.AddTorque(Vector3.up * velGiro * Time.deltaTime);
            girDer.SetActive(true);
            if (gameObject.GetComponent<Rigidbody>().isKinematic == true)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        else
        {
            girDer.SetActive(false);
        }

        // Angular damping as a velocity change in proportion to the current spin; for example,
        // desaGiro 2 at a deltaTime of 0.02 removes about 4 percent of the angular velocity each
        // frame.
        player.AddTorque(player.angularVelocity * -desaGiro * Time.deltaTime, ForceMode.VelocityChange);

        // can stays false until disparo has waited espera seconds, which sets the fire rate; no
        // shot is possible while enBase is true.
        if (Input.GetKey(disp) && can == true && GameObject.Find("Camara B").GetComponent<Bases>().enBase == false)
        {
            can = false;
            StartCoroutine(disparo());
        }
    }

    IEnumerator delaySound()
    {
        GetComponent<AudioSource>().PlayOneShot(forw);
        yield return new WaitForSeconds(0.8f);
        canFor = true;
    }

    IEnumerator disparo()
    {
        // Each shot gets a random pitch from 0.5 to 1 and a random launch force from spm to spt,
        // along the cannon's forward axis. The projectile is marked as the player's and carries
        // the current dano.
        GetComponent<AudioSource>().pitch = Random.Range(0.5f, 1);
        GetComponent<AudioSource>().PlayOneShot(disparos[random]);
        clone = Instantiate(bala, canon.transform.position, canon.transform.rotation);
        clone.AddForce(clone.transform.forward * Random.Range(spm, spt));
        clone.GetComponent<Bala>().dano = dano;
        clone.GetComponent<Bala>().player = true;
        yield return new WaitForSeconds(espera);
        can = true;
    }

    void FixedUpdate()
    {
        // Speed is clamped before this step's thrust is added, so the ship can go slightly above
        // maxSpeed until the next physics step.
        if(player.velocity.magnitude > maxSpeed)
        {
            player.velocity = player.velocity.normalized * maxSpeed;
        }

        if (Input.GetKey(ad) && canMove == true)
        {
            player.AddRelativeForce(Vector3.forward * acel);
        }
        if (Input.GetKey(at) && canMove == true)
        {
            // Reverse thrust is one third of acel.
            player.AddRelativeForce(Vector3.forward * -acel / 3);
        }
    }
}
