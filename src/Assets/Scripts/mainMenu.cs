/*
 * Runs the main menu. Start finds the manager and the music AudioSource on the "Player" object and
 * fills the resolution dropdown with the current mode selected. Update copies the music and
 * general scrollbar values into the music volume, the manager and AudioListener every frame. The
 * four panel buttons share the flags p, o, e and c: each plays the Out animation for any other
 * open panel and clears its flag, then toggles its own panel. NG starts the fade and calls
 * manager.stato after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
{
    public manager manager;
    public Dropdown res;
    Resolution[] reses;
    public int act;
    public GameObject fade;
    public GameObject play;
    public GameObject opt;
    public GameObject ex;
    public GameObject cre;
    public bool p;
    public bool o;
    public bool e;
    public bool c;

    public AudioSource musica;
    public Scrollbar mus;
    public Scrollbar gen;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.Find("Player").GetComponent<manager>();
        musica = GameObject.Find("Player").GetComponent<AudioSource>();

        // act stays 0 when no listed mode matches the current resolution. When several entries
        // share the same size, the last one wins.
        reses = Screen.resolutions;
        res.ClearOptions();
        var opciones = new List<string>();

        for (int a = 0; a < reses.Length; a++)
        {
            string opcion = reses[a].width + " x " + reses[a].height;
            opciones.Add(opcion);
            if(reses[a].width == Screen.currentResolution.width)
            {
                if(reses[a].height == Screen.currentResolution.height)
                {
                    act = a;
                }
            }
        }
        res.AddOptions(opciones);
        res.value = act;
    }

    void Update()
    {
        // The music level is the slider value scaled by the manager's volMus, while the general
        // slider sets the global listener volume directly.
        musica.volume = mus.value * manager.volMus;
        manager.volumen = mus.value;
        manager.volumenGen = gen.value;
        AudioListener.volume = gen.value;
    }

    /// <summary>
    /// The dropdown index maps directly into reses, because Start added the options in the same
    /// order.
    /// </summary>
    public void resolution(int cosoRes)
    {
        Screen.SetResolution(reses[cosoRes].width, reses[cosoRes].height, Screen.fullScreen);
    }

    public void calidad(int cosoCal)
    {
        QualitySettings.SetQualityLevel(cosoCal);
    }

    public void pantComp(bool activo)
    {
        Screen.fullScreen = activo;
    }

    public void starNest(bool activo)
    {
        manager.starnest = activo;
    }

    /// <summary>
    /// If the play panel was open, this closes it; otherwise it opens the panel and closes the
    /// rest, so a second click acts as a close.
    /// </summary>
    public void Jugar()
    {
        if(o == true)
        {
            opt.GetComponent<Animation>().Play("optOut");
            o = !o;
        }
        if(c == true)
        {
            cre.GetComponent<Animation>().Play("credOut");
            c = !c;
        }
        if(e == true)
        {
            ex.GetComponent<Animation>().Play("exOut");
            e = !e;
        }
        if (p == true)
        {
            play.GetComponent<Animation>().Play("playOut");
        }
        else
        {
            play.GetComponent<Animation>().Play("playIn");
        }
        p = !p;
    }

    public void Opciones()
    {
        if (p == true)
        {
            play.GetComponent<Animation>().Play("playOut");
            p = !p;
        }
        if (c == true)
        {
            cre.GetComponent<Animation>().Play("credOut");
            c = !c;
        }
        if (e == true)
        {
            ex.GetComponent<Animation>().Play("exOut");
            e = !e;
        }
        if (o == true)
        {
            opt.GetComponent<Animation>().Play("optOut");
        }
        else
        {
            opt.GetComponent<Animation>().Play("optIn");
        }
        o = !o;
    }

    public void Creds()
    {
        if (p == true)
        {
            play.GetComponent<Animation>().Play("playOut");
            p = !p;
        }
        if (o == true)
        {
            opt.GetComponent<Animation>().Play("optOut");
            o = !o;
        }
        if (e == true)
        {
            ex.GetComponent<Animation>().Play("exOut");
            e = !e;
        }
        if (c == true)
        {
            cre.GetComponent<Animation>().Play("credOut");
        }
        else
        {
            cre.GetComponent<Animation>().Play("credIn");
        }
        c = !c;
    }

    public void exit()
    {
        if (p == true)
        {
            play.GetComponent<Animation>().Play("playOut");
            p = !p;
        }
        if (o == true)
        {
            opt.GetComponent<Animation>().Play("optOut");
            o = !o;
        }
        if (c == true)
        {
            cre.GetComponent<Animation>().Play("credOut");
            c = !c;
        }
        if (e == true)
        {
            ex.GetComponent<Animation>().Play("exOut");
        }
        else
        {
            ex.GetComponent<Animation>().Play("exIn");
        }
        e = !e;
    }

    /// <summary>
    /// The 0.5 s wait in newGame lets the fade animation start before manager.stato runs.
    /// </summary>
    public void NG()
    {
        fade.GetComponent<Animation>().Play("fullFade");
        StartCoroutine(newGame());
    }

    IEnumerator newGame()
    {
        yield return new WaitForSeconds(0.5f);
        manager.stato();
    }

    public void Bye()
    {
        Application.Quit();
    }
}
