/*
 * Runs a pause menu with options and exit sub-panels, display and quality settings, and music and
 * general volume sliders. Start loads the saved volumes and starnest flag from the "Player"
 * manager and fills the resolution dropdown. Update applies the volumes every frame and toggles
 * pause when the pause key is released, freezing time. The flags o and e track the open
 * sub-panels, and opening one closes the other.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pasuMenu : MonoBehaviour {

    public manager manager;
    public Dropdown res;
    public Toggle star;

    private Resolution[] reses;
    /// <summary>
    /// Dropdown index of the current screen resolution, found in Start.
    /// </summary>
    public int act;

    public GameObject pause;
    public GameObject opt;
    public GameObject ex;

    public KeyCode pausa;
    /// <summary>
    /// es is the paused state, o means the options panel is open and e means the exit panel is
    /// open.
    /// </summary>
    public bool es;
    public bool o;
    public bool e;

    public AudioSource musica;
    public Scrollbar mus;
    public Scrollbar gen;

    /// <summary>
    /// Closes the exit panel if open, then toggles the options panel.
    /// </summary>
    public void Opt()
    {
        if (e)
        {
            ex.SetActive(false);
            e = false;
        }
        if (o) { opt.SetActive(false); }
        else { opt.SetActive(true); }
        o = !o;
    }
    /// <summary>
    /// Mirror of Opt. It closes options and toggles the exit panel.
    /// </summary>
    public void Exs()
    {
        if (o)
        {
            opt.SetActive(false);
            o = false;
        }
        if (e) { ex.SetActive(false); }
        else { ex.SetActive(true); }
        e = !e;
    }

    private void Start()
    {
        manager = GameObject.Find("Player").GetComponent<manager>();

        mus.value = manager.volumen;
        gen.value = manager.volumenGen;
        reses = Screen.resolutions;
        res.ClearOptions();
        List<string> disOpt = new List<string>();

        // Builds a "width x height" label for each resolution in order, so a dropdown index equals
        // an index into reses. If several entries match the current size, the last one is
        // selected.
        for (int i = 0; i < reses.Length; i++)
        {
            string opt = reses[i].width + " x " + reses[i].height;
            disOpt.Add(opt);
            if (reses[i].width == Screen.currentResolution.width)
            {
                if (reses[i].height == Screen.currentResolution.height)
                {
                    act = i;
                }
            }
        }
        res.AddOptions(disOpt);
        res.value = act;

        if (manager.starnest) { star.isOn = true; }
        else { star.isOn = false; }

    }

    /// <summary>
    /// cosoRes is a dropdown index into reses. The current fullscreen mode is kept.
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

    // Update is called once per frame
    void Update ()
    {
        // Music volume is the slider scaled by manager.volMus, and the general slider sets the
        // global listener volume.
        musica.volume = mus.value*manager.volMus;
        AudioListener.volume = gen.value;

        if (Input.GetKeyUp(pausa))
        {
            // Pausing hides the game UI and sets timeScale to 0. Resuming closes any open
            // sub-panel and restores timeScale to 1.
            if (!es)
            {
                manager.UI.SetActive(false);
                pause.SetActive(true);
                Time.timeScale = 0;
                es = true;
            }
            else
            {
                if (e)
                {
                    ex.SetActive(false);
                    e = false;
                }
                if (o)
                {
                    opt.SetActive(false);
                    o = false;
                }
                manager.UI.SetActive(true);
                pause.SetActive(false);
                Time.timeScale = 1;
                es = false;
            }
        }
	}

    /// <summary>
    /// Resumes from a button with the same steps as unpausing by key.
    /// </summary>
    public void exitMe()
    {
        if (e)
        {
            ex.SetActive(false);
            e = false;
        }
        if (o)
        {
            opt.SetActive(false);
            o = false;
        }
        manager.UI.SetActive(true);
        pause.SetActive(false);
        Time.timeScale = 1;
        es = false;
    }
    public void salte()
    {
        Application.Quit();
    }
}
