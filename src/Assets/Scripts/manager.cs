/*
 * Keeps game state alive across scene loads. Start rolls random stats for each sector, and guarda
 * and carga copy the player's stats into this object and back. niuShip resets the player ship and
 * reloads "jugador". gobacko fades out, parks the player and loads "Menu". Update keeps the skybox
 * in step with starnest every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;


public class manager : MonoBehaviour
{
    public GameObject textoNivel;
    public GameObject bases;
    public GameObject click;
    public GameObject fade;
    public GameObject fadeNave;
    public GameObject player;
    public GameObject camara;
    public GameObject camaraB;
    public GameObject UI;
    public GameObject pausa;
    public GameObject main;
    public GameObject inv;
    public GameObject menuNave;
    public Material star;
    public Material nostar;
    public Text textoNivelDisplay;
    public Text textoRiq;
    public Text textoDif;
    public bool starnest = true;
    public int sectorActual;
    public int last;
    public int eneAct;
    public int home;
    public int which;
    public compass flecha;
    public bool yes;

    /// <summary>
    /// These per-sector arrays are filled in parallel in Start. Each must be at least as long as
    /// solarium, or the loop there runs out of range.
    /// </summary>
    public int[] dificultades;
    public int[] riqueza;
    public int[] maxMat;
    public int[] solarium;
    public int[] solariumTop;
    public string[] nombres;
    public string[] nombresDisplay;
    public GameObject[] spawns1;
    public GameObject[] spawns2;
    public GameObject[] spawns3;
    public GameObject[] spawns4;
    public GameObject[] spawns5;
    public GameObject[] spawns6;
    public GameObject[] spawns7;
    public GameObject[] spawns8;
    public GameObject[] spawns9;

    public float[] colores;

    public float[] piezas;
    public float[] objs;

	public float vida;
	public float vidaMax;
	public float dinero;
	public float exp;
	public float expMax;
	public float niv;
	public float HP;
	public float MOV;
	public float DMG;
	public float INV;
	public float TEN;
	public float CAR;
	public float sol;
	/// <summary>
	/// Becomes 1 once guarda has run. carga returns early while it is still 0, so stats are only
	/// restored after a save.
	/// </summary>
	public float vist;
	public float puntos;
    public float volumen;
    public float volumenGen;
    public float volMus;
	public bool guardado;
	public bool visto;

    public int extraSP;
    public int precioSP;
    public int moneyLeft;
    public bool extra;
    public bool restart;

    public AudioClip[] hits;
    public AudioClip[] shoot;
    public AudioClip[] fix;

    public float enem;
    public float deds;
    public float qCom;
    public float qAcc;
    public float monGas;
    public float monGan;
    public float disp;
    public float acu;
    public float rec;
    public float expGet;
    public float cantFixes;

    void Update()
    {
        if (starnest)
        {
            RenderSettings.skybox = star;
        }
        else
        {
            RenderSettings.skybox = nostar;
        }
    }

	public void carga(){
        if (vist == 0) return;
        player.GetComponent<Jugador>().vida = vida;
        player.GetComponent<Jugador>().vidaMax = vidaMax;
        // Jugador keeps money and points as integers, so the cast drops any fraction; for example,
        // 12.7 becomes 12.
        player.GetComponent<Jugador>().dinero = (int)dinero;
        player.GetComponent<Jugador>().exp = exp;
        player.GetComponent<Jugador>().expMax = expMax;
        player.GetComponent<Jugador>().nivel = niv;
        player.GetComponent<Jugador>().puntos = (int)puntos;
	}
    public void guarda()
    {
        vist = 1;
        vida = player.GetComponent<Jugador>().vida;
        vidaMax = player.GetComponent<Jugador>().vidaMax;
        dinero = player.GetComponent<Jugador>().dinero;
        exp = player.GetComponent<Jugador>().exp;
        expMax = player.GetComponent<Jugador>().expMax;
        niv = player.GetComponent<Jugador>().nivel;
        puntos = player.GetComponent<Jugador>().puntos;
    }

    public void stato()
    {
        player.SetActive(true);
        camara.SetActive(true);
        SceneManager.LoadScene("jugador");
    }

    public void Niu()
    {
        StartCoroutine(niuShip());
    }

    IEnumerator niuShip()
    {
        // Waits half a second before the reset. The huge drag values then stop the rigidbody
        // drifting while it is moved to the main position.
        yield return new WaitForSeconds(0.5f);
        player.GetComponent<Rigidbody>().drag = 100000;
        player.GetComponent<Rigidbody>().angularDrag = 100000;
        player.transform.position = main.transform.position;
        player.transform.rotation = Quaternion.Euler(0, 0, 0);
        player.GetComponent<Jugador>().enabled = false;
        pausa.SetActive(false);
        camaraB.SetActive(false);
        player.SetActive(true);
        camara.SetActive(true);
        UI.SetActive(false);
        // Restores full health and hides the smoke and spark effects so the new ship starts
        // undamaged.
        player.GetComponent<Jugador>().vida = player.GetComponent<Jugador>().vidaMax;
        player.GetComponent<Jugador>().humoObjA.SetActive(false);
        player.GetComponent<Jugador>().sparksObjA.SetActive(false);
        player.GetComponent<Jugador>().humoObjB.SetActive(false);
        player.GetComponent<Jugador>().sparksObjB.SetActive(false);
        player.GetComponent<Jugador>().canMove = true;
        menuNave.GetComponent<Nave2>().azar();
        restart = true;
        SceneManager.LoadScene("jugador");
    }




    IEnumerator fadeame()
    {
        fade.GetComponent<Animation>().Play("fullFade");
        fadeNave.GetComponent<Animation>().Play("fullFade");
        // Resets the time scale before waiting, because WaitForSeconds uses scaled time and would
        // never finish if the game was paused at a scale of 0.
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(1f);
        player.GetComponent<Rigidbody>().drag = 100000;
        player.GetComponent<Rigidbody>().angularDrag = 100000;
        player.transform.position = main.transform.position;
        player.transform.rotation = Quaternion.Euler(0, 0, 0);
        player.GetComponent<Jugador>().enabled = false;
        pausa.SetActive(false);
        player.SetActive(false);
        camara.SetActive(false);
        camaraB.SetActive(false);
        SceneManager.LoadScene("Menu");
    }

    public void gobacko()
    {
        pausa.GetComponent<pasuMenu>().exitMe();
        StartCoroutine(fadeame());
    }

    void  Start()
    {
        // Keeps this object and its fields alive across scene loads, so saved stats and sector
        // data persist.
        DontDestroyOnLoad(gameObject);
        if(vist!=0){
			visto = true;

		}
        for (int i = 0; i < solarium.Length; i++)
        {
            // Unity's integer Random.Range excludes its max, so solariumTop is 50 to 99 and
            // solarium falls between 10 and 11 below it; for example, a top of 60 gives 10 to 49.
            solariumTop[i] = Random.Range (50, 100);
            solarium [i] = Random.Range (10, solariumTop [i] - 10);
            // Because the max of 2 is exclusive, this always yields 1.
            dificultades [i] = Random.Range (1, 2);
            riqueza [i] = Random.Range (3, 10);
            // riqueza is 3 to 9, so these three bands cover every value: 3 gives a maxMat of 70 to
            // 99, 4 to 7 gives 90 to 129, and 8 or 9 gives 120 to 169.
            if (riqueza [i] < 4) {
                maxMat [i] = Random.Range (70, 100);
            }
            if (riqueza [i] >= 4 && riqueza [i] < 8) {
                maxMat [i] = Random.Range (90, 130);
            }
            if (riqueza [i] >= 8) {
                maxMat [i] = Random.Range (120, 170);
            }
        }
        // Sector 0 is overwritten after the loop with fixed values, so its random rolls are
        // discarded.
        dificultades [0] = 20;
        riqueza [0] = 10;
        maxMat [0] = 150;
    }
	
	
}
