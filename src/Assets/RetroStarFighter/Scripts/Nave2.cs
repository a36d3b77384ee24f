/*
 * Runs a ship-customization screen with five part categories, four recolorable material slots, a
 * starting-sector picker and a preview the player can rotate. Each piezas array holds part objects
 * that carry a Pieza component, and the fields vid, ala, canon, thr and det hold the index of the
 * one active part in each array. Start finds the manager on the "Player" object and hides UI, then
 * calls azar to randomize sector, colors and parts. Every button handler finishes by calling act,
 * which refreshes the color swatch, the selected part's stats and the summed ship stats. jugar
 * fades out, configures "Jugador" and loads the "sectores" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Nave2 : MonoBehaviour
{
    /// <summary>
    /// doMe turns camA off and camB on when play begins.
    /// </summary>
    public GameObject camA;
    public GameObject camB;
    /// <summary>
    /// Hidden in Start and shown again in doMe once the game starts.
    /// </summary>
    public GameObject UI;

    /// <summary>
    /// Materials whose color is edited live, indexed by skin: azar writes slots 0 to 3, and the
    /// color methods handle only skin values 0 to 3.
    /// </summary>
    public Material[] categorias;
    /// <summary>
    /// Palette cycled by NextColor and LastColor. cuerpC, vidC, thrustC and detailC index into it.
    /// </summary>
    public Material[] colores;
    /// <summary>
    /// Selects which part array the part buttons cycle: 0 vid, 1 ala, 2 canon, 3 thr, 4 det.
    /// </summary>
    public int categoria;
    public int color;
    public int pieza;
    public int skin;

    /// <summary>
    /// Palette indices for skin slots 0, 1, 2 and 3 respectively. Each slot keeps its own position,
    /// so switching slots does not lose it.
    /// </summary>
    public int cuerpC, vidC, thrustC, detailC;

    public GameObject[] piezasVid;
    public GameObject[] piezasAla;
    public GameObject[] piezasCanon;
    public GameObject[] piezasThr;
    public GameObject[] piezasDet;

    public Text lifT, danT, velT, rofT, girT;
    /// <summary>
    /// Recomputed from zero in act as the sum over the five selected parts.
    /// </summary>
    public int hpTot, dmgTot, velTot, trnTot;
    public float rofTot;

    /// <summary>
    /// Index of the active part in piezasVid, piezasAla, piezasCanon, piezasThr and piezasDet, in
    /// that order.
    /// </summary>
    public int vid, ala, canon, thr, det;

    public Text cat, piez, nombre;
    public Image colors;
    public Text lif, dan, vel, rof, gir;

    /// <summary>
    /// Display names, parallel to the piezas arrays and read with the same index.
    /// </summary>
    public string[] vidrio;
    public string[] alas;
    public string[] canones;
    public string[] thrusts;
    public string[] detalles;
    /// <summary>
    /// cats is indexed by categoria and nombres by skin.
    /// </summary>
    public string[] cats;
    public string[] nombres;

    /// <summary>
    /// Random color pools for azar, separate from colores. azar therefore converts its pick into a
    /// colores index by hand.
    /// </summary>
    public Material[] vids;
    public Material[] cuerps;
    public Material[] thrus;
    public Material[] dets;

    public GameObject nave;
    public GameObject fade;
    /// <summary>
    /// Its value, from 0 to 1, sets the preview's yaw in Update.
    /// </summary>
    public Scrollbar giro;

    public manager manager;
    /// <summary>
    /// Index into manager.nombresDisplay. The cycling methods skip index 0, and azar picks 1 to 8.
    /// </summary>
    public int sectAct;
    public Text sectSelect;

    // Use this for initialization
    void Start()
    {
        // Requires a GameObject named "Player" with a manager component to exist when this scene
        // starts.
        manager = GameObject.Find("Player").GetComponent<manager>();
        // The label set here is overwritten at once, because azar picks a random sector.
        sectAct = 1;
        sectSelect.text = manager.nombresDisplay[sectAct];

        UI.SetActive(false);
        azar();


    }

    // Update is called once per frame
    void Update()
    {
        // Maps the scrollbar linearly onto a full turn around Y. For example, 0.25 gives 90
        // degrees and 1 gives 360.
        nave.GetComponent<Transform>().rotation = Quaternion.Euler(0, giro.value * 360, 0);
    }

    /// <summary>
    /// Cycles sectAct through 1..Length-1 and never selects 0. With 9 names, moving on from 8 wraps
    /// to 1. The pick is also written to manager.home.
    /// </summary>
    public void NextSect()
    {
        if (sectAct >= manager.nombresDisplay.Length - 1)
        {
            sectAct = 1;
        }
        else
        {
            sectAct++;
        }
        sectSelect.text = manager.nombresDisplay[sectAct];
        manager.home = sectAct;
    }
    /// <summary>
    /// Mirror of NextSect. From 1 it wraps to the last index, nombresDisplay.Length - 1.
    /// </summary>
    public void LastSect()
    {
        if (sectAct <= 1)
        {
            sectAct = manager.nombresDisplay.Length - 1;
        }
        else
        {
            sectAct--;
        }
        sectSelect.text = manager.nombresDisplay[sectAct];
        manager.home = sectAct;
    }

    /// <summary>
    /// Advances the palette index of the current skin slot, wrapping past the last color to 0. It
    /// writes the color into that slot's material and the swatch. Setting a Material's color
    /// changes every renderer that uses that material. A skin value outside 0 to 3 changes nothing.
    /// </summary>
    public void NextColor()
    {
        if (skin == 0)
        {
            cuerpC++;
            if (cuerpC >= colores.Length)
            {
                cuerpC = 0;
            }
            categorias[skin].color = colores[cuerpC].color;
            colors.color = colores[cuerpC].color;
        }
        if (skin == 1)
        {
            vidC++;
            if (vidC >= colores.Length)
            {
                vidC = 0;
            }
            categorias[skin].color = colores[vidC].color;
            colors.color = colores[vidC].color;
        }
        if (skin == 2)
        {
            thrustC++;
            if (thrustC >= colores.Length)
            {
                thrustC = 0;
            }
            categorias[skin].color = colores[thrustC].color;
            colors.color = colores[thrustC].color;
        }
        if (skin == 3)
        {
            detailC++;
            if (detailC >= colores.Length)
            {
                detailC = 0;
            }
            categorias[skin].color = colores[detailC].color;
            colors.color = colores[detailC].color;
        }
    }
    /// <summary>
    /// Mirror of NextColor. The index wraps below 0 to colores.Length - 1.
    /// </summary>
    public void LastColor()
    {
        if (skin == 0)
        {
            cuerpC--;
            if (cuerpC < 0)
            {
                cuerpC = colores.Length - 1;
            }
            categorias[skin].color = colores[cuerpC].color;
            colors.color = colores[cuerpC].color;
        }
        if (skin == 1)
        {
            vidC--;
            if (vidC < 0)
            {
                vidC = colores.Length - 1;
            }
            categorias[skin].color = colores[vidC].color;
            colors.color = colores[vidC].color;
        }
        if (skin == 2)
        {
            thrustC--;
            if (thrustC < 0)
            {
                thrustC = colores.Length - 1;
            }
            categorias[skin].color = colores[thrustC].color;
            colors.color = colores[thrustC].color;
        }
        if (skin == 3)
        {
            detailC--;
            if (detailC < 0)
            {
                detailC = colores.Length - 1;
            }
            categorias[skin].color = colores[detailC].color;
            colors.color = colores[detailC].color;
        }
    }
    /// <summary>
    /// Changes which material slot the color buttons edit. The wrap uses categorias.Length, and act
    /// re-syncs the swatch to that slot's stored index.
    /// </summary>
    public void NextSkin()
    {
        skin++;
        if (skin >= categorias.Length)
        {
            skin = 0;
        }
        nombre.text = nombres[skin];
        act();
    }
    /// <summary>
    /// Mirror of NextSkin. It wraps below 0 to categorias.Length - 1.
    /// </summary>
    public void LastSkin()
    {
        skin--;
        if (skin < 0)
        {
            skin = categorias.Length - 1;
        }
        nombre.text = nombres[skin];
        act();
    }

    /// <summary>
    /// Steps the active part of the current category forward, wrapping to 0. It shows the part's
    /// name and Pieza stats, then calls act to recompute the totals. The five branches differ only
    /// in their arrays and index field.
    /// </summary>
    public void NextPieza()
    {
        if (categoria == 0)
        {
            // Hiding every part first leaves exactly one visible, whatever the array's prior
            // state.
            for (int i = 0; i < piezasVid.Length; i++)
            {
                piezasVid[i].SetActive(false);
            }
            vid++;
            if (vid >= piezasVid.Length)
            {
                vid = 0;
            }
            piezasVid[vid].SetActive(true);
            piez.text = vidrio[vid];
            lif.text = piezasVid[vid].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasVid[vid].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasVid[vid].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasVid[vid].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasVid[vid].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 1)
        {
            for (int i = 0; i < piezasAla.Length; i++)
            {
                piezasAla[i].SetActive(false);
            }
            ala++;
            if (ala >= piezasAla.Length)
            {
                ala = 0;
            }
            piezasAla[ala].SetActive(true);
            piez.text = alas[ala];
            lif.text = piezasAla[ala].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasAla[ala].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasAla[ala].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasAla[ala].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasAla[ala].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 2)
        {
            for (int i = 0; i < piezasCanon.Length; i++)
            {
                piezasCanon[i].SetActive(false);
            }
            canon++;
            if (canon >= piezasCanon.Length)
            {
                canon = 0;
            }
            piezasCanon[canon].SetActive(true);
            piez.text = canones[canon];
            lif.text = piezasCanon[canon].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasCanon[canon].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasCanon[canon].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasCanon[canon].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasCanon[canon].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 3)
        {
            for (int i = 0; i < piezasThr.Length; i++)
            {
                piezasThr[i].SetActive(false);
            }
            thr++;
            if (thr >= piezasThr.Length)
            {
                thr = 0;
            }
            piezasThr[thr].SetActive(true);
            piez.text = thrusts[thr];
            lif.text = piezasThr[thr].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasThr[thr].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasThr[thr].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasThr[thr].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasThr[thr].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 4)
        {
            for (int i = 0; i < piezasDet.Length; i++)
            {
                piezasDet[i].SetActive(false);
            }
            det++;
            if (det >= piezasDet.Length)
            {
                det = 0;
            }
            piezasDet[det].SetActive(true);
            piez.text = detalles[det];
            lif.text = piezasDet[det].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasDet[det].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasDet[det].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasDet[det].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasDet[det].GetComponent<Pieza>().trn.ToString();
        }
        // Rewrites the same per-part labels and refreshes the totals with the new part.
        act();
    }
    /// <summary>
    /// Mirror of NextPieza. Each index wraps below 0 to its array's last element.
    /// </summary>
    public void LastPieza()
    {
        if (categoria == 0)
        {
            for (int i = 0; i < piezasVid.Length; i++)
            {
                piezasVid[i].SetActive(false);
            }
            vid--;
            if (vid < 0)
            {
                vid = piezasVid.Length - 1;
            }
            piezasVid[vid].SetActive(true);
            piez.text = vidrio[vid];
            lif.text = piezasVid[vid].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasVid[vid].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasVid[vid].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasVid[vid].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasVid[vid].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 1)
        {
            for (int i = 0; i < piezasAla.Length; i++)
            {
                piezasAla[i].SetActive(false);
            }
            ala--;
            if (ala < 0)
            {
                ala = piezasAla.Length - 1;
            }
            piezasAla[ala].SetActive(true);
            piez.text = alas[ala];
            lif.text = piezasAla[ala].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasAla[ala].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasAla[ala].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasAla[ala].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasAla[ala].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 2)
        {
            for (int i = 0; i < piezasCanon.Length; i++)
            {
                piezasCanon[i].SetActive(false);
            }
            canon--;
            if (canon < 0)
            {
                canon = piezasCanon.Length - 1;
            }
            piezasCanon[canon].SetActive(true);
            piez.text = canones[canon];
            lif.text = piezasCanon[canon].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasCanon[canon].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasCanon[canon].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasCanon[canon].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasCanon[canon].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 3)
        {
            for (int i = 0; i < piezasThr.Length; i++)
            {
                piezasThr[i].SetActive(false);
            }
            thr--;
            if (thr < 0)
            {
                thr = piezasThr.Length - 1;
            }
            piezasThr[thr].SetActive(true);
            piez.text = thrusts[thr];
            lif.text = piezasThr[thr].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasThr[thr].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasThr[thr].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasThr[thr].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasThr[thr].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 4)
        {
            for (int i = 0; i < piezasDet.Length; i++)
            {
                piezasDet[i].SetActive(false);
            }
            det--;
            if (det < 0)
            {
                det = piezasDet.Length - 1;
            }
            piezasDet[det].SetActive(true);
            piez.text = detalles[det];
            lif.text = piezasDet[det].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasDet[det].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasDet[det].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasDet[det].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasDet[det].GetComponent<Pieza>().trn.ToString();
        }
        act();
    }

    /// <summary>
    /// The category count is fixed at 5, matching the five part arrays, so cats needs at least five
    /// entries. From 4 it wraps to 0.
    /// </summary>
    public void NextCategoria()
    {
        categoria++;
        if (categoria >= 5)
        {
            categoria = 0;
        }
        cat.text = cats[categoria];
        act();
    }

    /// <summary>
    /// Mirror of NextCategoria. Below 0 it wraps to 4.
    /// </summary>
    public void LastCategoria()
    {
        categoria--;
        if (categoria < 0)
        {
            categoria = 4;
        }
        cat.text = cats[categoria];
        act();
    }

    /// <summary>
    /// Randomizes the whole loadout: home sector, four material colors and one part per category.
    /// It ends with act so the labels match.
    /// </summary>
    public void azar()
    {
        // The integer Random.Range excludes its maximum, so this yields 1 to 8. nombresDisplay
        // therefore needs at least 9 entries.
        sectAct = Random.Range(1, 9);
        sectSelect.text = manager.nombresDisplay[sectAct];
        manager.home = sectAct;

        // Each slot draws from its own pool: cuerps goes to slot 0, vids to 1, thrus to 2 and dets
        // to 3. The detail pick is stored straight into detailC.
        int cuerpoCol = Random.Range(0, cuerps.Length); categorias[0].color = cuerps[cuerpoCol].color;
        int vidrioCol = Random.Range(0, vids.Length); categorias[1].color = vids[vidrioCol].color;
        int thrustCol = Random.Range(0, thrus.Length); categorias[2].color = thrus[thrustCol].color;
        detailC = Random.Range(0, dets.Length); categorias[3].color = dets[detailC].color;

        // Turns a pool index into a colores index so later cycling starts from a set palette
        // position. For example, vidrioCol 1 gives vidC 0. Only pool indices 0 to 2 are mapped,
        // and any other pick leaves the previous value.
        if (vidrioCol == 0) { vidC = 4; }
        if (vidrioCol == 1) { vidC = 0; }
        if (vidrioCol == 2) { vidC = 2; }

        if (cuerpoCol == 0) { cuerpC = 8; }
        if (cuerpoCol == 1) { cuerpC = 7; }
        if (cuerpoCol == 2) { cuerpC = 3; }

        if (thrustCol == 0) { thrustC = 8; }
        if (thrustCol == 1) { thrustC = 6; }
        if (thrustCol == 2) { thrustC = 1; }

        // Clears all five arrays before choosing, so only the random picks remain active.
        for (int i = 0; i < piezasVid.Length; i++)
        {
            piezasVid[i].SetActive(false);
        }
        for (int i = 0; i < piezasAla.Length; i++)
        {
            piezasAla[i].SetActive(false);
        }
        for (int i = 0; i < piezasCanon.Length; i++)
        {
            piezasCanon[i].SetActive(false);
        }
        for (int i = 0; i < piezasThr.Length; i++)
        {
            piezasThr[i].SetActive(false);
        }
        for (int i = 0; i < piezasDet.Length; i++)
        {
            piezasDet[i].SetActive(false);
        }

        // The integer Random.Range(0, Length) gives a valid index for a non-empty array. An empty
        // array returns 0, and indexing it throws.
        vid = Random.Range(0, piezasVid.Length);
        piezasVid[vid].SetActive(true);
        ala = Random.Range(0, piezasAla.Length);
        piezasAla[ala].SetActive(true);
        canon = Random.Range(0, piezasCanon.Length);
        piezasCanon[canon].SetActive(true);
        thr = Random.Range(0, piezasThr.Length);
        piezasThr[thr].SetActive(true);
        det = Random.Range(0, piezasDet.Length);
        piezasDet[det].SetActive(true);

        act();
    }

    /// <summary>
    /// Brings the UI in line with the current state: the swatch for the selected skin slot, the
    /// name and stats of the selected part in the current category, and the summed totals.
    /// </summary>
    public void act()
    {
        // Reads the palette index stored for the current slot, so changing skin shows that slot's
        // color without modifying it.
        if (skin == 0)
        {
            colors.color = colores[cuerpC].color;
        }
        if (skin == 1)
        {
            colors.color = colores[vidC].color;
        }
        if (skin == 2)
        {
            colors.color = colores[thrustC].color;
        }
        if (skin == 3)
        {
            colors.color = colores[detailC].color;
        }
        if (categoria == 0)
        {
            piez.text = vidrio[vid];
            lif.text = piezasVid[vid].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasVid[vid].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasVid[vid].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasVid[vid].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasVid[vid].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 1)
        {
            piez.text = alas[ala];
            lif.text = piezasAla[ala].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasAla[ala].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasAla[ala].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasAla[ala].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasAla[ala].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 2)
        {
            piez.text = canones[canon];
            lif.text = piezasCanon[canon].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasCanon[canon].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasCanon[canon].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasCanon[canon].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasCanon[canon].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 3)
        {
            piez.text = thrusts[thr];
            lif.text = piezasThr[thr].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasThr[thr].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasThr[thr].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasThr[thr].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasThr[thr].GetComponent<Pieza>().trn.ToString();
        }
        if (categoria == 4)
        {
            piez.text = detalles[det];
            lif.text = piezasDet[det].GetComponent<Pieza>().hp.ToString();
            dan.text = piezasDet[det].GetComponent<Pieza>().dmg.ToString();
            vel.text = piezasDet[det].GetComponent<Pieza>().spd.ToString();
            rof.text = piezasDet[det].GetComponent<Pieza>().rof.ToString();
            gir.text = piezasDet[det].GetComponent<Pieza>().trn.ToString();
        }
        

        // Resetting first stops repeated act calls from piling totals on top of old values.
        hpTot = 0;
        dmgTot = 0;
        velTot = 0;
        rofTot = 0;
        trnTot = 0;
        
        // Sums each stat over the one selected part per category. For example, hp values 10, 20,
        // 0, 5 and 15 give hpTot 50. rofTot is a float, so rof may be fractional.
        hpTot = hpTot + piezasVid[vid].GetComponent<Pieza>().hp + piezasAla[ala].GetComponent<Pieza>().hp + piezasCanon[canon].GetComponent<Pieza>().hp + piezasThr[thr].GetComponent<Pieza>().hp + piezasDet[det].GetComponent<Pieza>().hp;
        dmgTot = dmgTot + piezasVid[vid].GetComponent<Pieza>().dmg + piezasAla[ala].GetComponent<Pieza>().dmg + piezasCanon[canon].GetComponent<Pieza>().dmg + piezasThr[thr].GetComponent<Pieza>().dmg + piezasDet[det].GetComponent<Pieza>().dmg;
        velTot = velTot + piezasVid[vid].GetComponent<Pieza>().spd + piezasAla[ala].GetComponent<Pieza>().spd + piezasCanon[canon].GetComponent<Pieza>().spd + piezasThr[thr].GetComponent<Pieza>().spd + piezasDet[det].GetComponent<Pieza>().spd;
        rofTot = rofTot + piezasVid[vid].GetComponent<Pieza>().rof + piezasAla[ala].GetComponent<Pieza>().rof + piezasCanon[canon].GetComponent<Pieza>().rof + piezasThr[thr].GetComponent<Pieza>().rof + piezasDet[det].GetComponent<Pieza>().rof;
        trnTot = trnTot + piezasVid[vid].GetComponent<Pieza>().trn + piezasAla[ala].GetComponent<Pieza>().trn + piezasCanon[canon].GetComponent<Pieza>().trn + piezasThr[thr].GetComponent<Pieza>().trn + piezasDet[det].GetComponent<Pieza>().trn;
        lifT.text = hpTot.ToString();
        danT.text = dmgTot.ToString();
        velT.text = velTot.ToString();
        rofT.text = rofTot.ToString();
        girT.text = trnTot.ToString();
    }

    /// <summary>
    /// Entry point for the play button. The work runs as a coroutine so the fade can finish first.
    /// </summary>
    public void jugar()
    {
        StartCoroutine(doMe());

    }
    IEnumerator doMe()
    {
        // Plays the "fullFade" clip and waits one second of scaled time before changing the scene
        // state.
        fade.GetComponent<Animation>().Play("fullFade");
        yield return new WaitForSeconds(1f);//espera
        // Every lookup of "Jugador" searches by name, so that object must exist and be active
        // here. These lines set its drag values and enable its Jugador script.
        GameObject.Find("Jugador").GetComponent<Rigidbody>().drag = 1f;
        GameObject.Find("Jugador").GetComponent<Rigidbody>().angularDrag = 0.05f;
        GameObject.Find("Jugador").GetComponent<Jugador>().enabled = true;
        // Switches from the customization camera to the gameplay camera.
        camA.SetActive(false);
        camB.SetActive(true);
        GameObject.Find("Camara B").GetComponent<Character>().redo();
        GameObject.Find("Jugador").GetComponent<Jugador>().restart();
        // Calls Activame2 on only the five selected parts.
        piezasVid[vid].GetComponent<Pieza>().Activame2();
        piezasAla[ala].GetComponent<Pieza>().Activame2();
        piezasCanon[canon].GetComponent<Pieza>().Activame2();
        piezasThr[thr].GetComponent<Pieza>().Activame2();
        piezasDet[det].GetComponent<Pieza>().Activame2();
        // Resets the preview yaw that the scrollbar had set.
        nave.GetComponent<Transform>().rotation = Quaternion.Euler(0, 0, 0);
        UI.SetActive(true);
        // The chosen sector is stored on the manager before the scene changes.
        manager.sectorActual = sectAct;
        // A non-additive LoadScene completes on a later frame, so the remaining lines still run in
        // this call against the current objects.
        SceneManager.LoadScene("sectores");
        GameObject.Find("Jugador").GetComponent<Jugador>().go();
        // Zeroes every inventory count.
        for (int i = 0; i < GameObject.Find("Jugador").GetComponent<Inventario>().cantidad.Length; i++)
        {
            GameObject.Find("Jugador").GetComponent<Inventario>().cantidad[i] = 0;
        }
        // Sets fresh-run values: 0 exp, 500 money, level 0, expMax 100 and 5 points.
        GameObject.Find("Jugador").GetComponent<Jugador>().exp = 0;
        GameObject.Find("Jugador").GetComponent<Jugador>().dinero = 500;
        GameObject.Find("Jugador").GetComponent<Jugador>().nivel = 0;
        GameObject.Find("Jugador").GetComponent<Jugador>().expMax = 100;
        GameObject.Find("Jugador").GetComponent<Jugador>().puntos = 5;
        // On a restart, money comes from manager.moneyLeft instead of 500, and the flag is
        // cleared.
        if (manager.restart)
        {
            GameObject.Find("Jugador").GetComponent<Jugador>().dinero = manager.moneyLeft;
            manager.restart = false;
        }
        // With extra set, extraSP is added to the 5 base points and money comes from moneyLeft.
        // This block leaves manager.extra unchanged.
        if (manager.extra)
        {
            GameObject.Find("Jugador").GetComponent<Jugador>().puntos = GameObject.Find("Jugador").GetComponent<Jugador>().puntos + manager.extraSP;
            GameObject.Find("Jugador").GetComponent<Jugador>().dinero = manager.moneyLeft;

        }
        // lvlRestart runs first, and health is then filled to whatever vidaMax is afterward.
        GameObject.Find("Jugador").GetComponent<Jugador>().lvlRestart();
        GameObject.Find("Jugador").GetComponent<Jugador>().vida = GameObject.Find("Jugador").GetComponent<Jugador>().vidaMax;
        manager.UI.SetActive(true);
        manager.pausa.SetActive(true);
        // Clears enBase on the "Camara B" Bases component.
        GameObject.Find("Camara B").GetComponent<Bases>().enBase = false;
    }

}
