/*
 * Opens and closes a menu with one key and switches it between three panels that are never shown
 * together: inventory, skills and stats. The manager's main UI is hidden while the menu is open.
 * The flags sk, st and iv record which panel is showing. The button for the showing panel is made
 * non-interactable so it can't be picked again. Salir and the key both close the menu and bring
 * back the main UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMenus : MonoBehaviour {

    public manager manager;

    public KeyCode abrir;
    public bool sk, st, iv, open;

    public GameObject skills;
    public GameObject stats;
    public GameObject inv;
    public GameObject todo;

    public Button s;
    public Button q;
    public Button i;

	// Update is called once per frame
	void Update ()
    {
		if (Input.GetKeyUp(abrir))
        {
            // Opening always resets to the inventory panel, whatever was showing before.
            if (!open)
            {
                manager.UI.SetActive(false);
                s.interactable = true;
                q.interactable = true;
                i.interactable = false;
                skills.SetActive(false);
                stats.SetActive(false);
                // The flags are cleared to match the hidden panels, so the switch methods see only
                // the inventory as showing.
                sk = false; st = false;
                todo.SetActive(true);
                inv.SetActive(true); open = true;
                iv = true;
            }
            else
            {
                manager.UI.SetActive(true);
                // Closing leaves the panel flags as they are, and the next open resets them.
                todo.SetActive(false); open = false;
            }
        }
	}
    public void Salir()
    {
        manager.UI.SetActive(true);
        todo.SetActive(false); open = false;
    }
    public void Inventario()
    {
        if(sk)
        {
            skills.SetActive(false);
            sk = false;
            s.interactable = true;
        }
        if(st)
        {
            stats.SetActive(false);
            st = false;
            q.interactable = true;
        }
        inv.SetActive(true);
        iv = true;
        i.interactable = false;
    }
    public void Skills()
    {
        if(iv)
        {
            inv.SetActive(false);
            iv = false;
            i.interactable = true;
        }
        if(st)
        {
            stats.SetActive(false);
            st = false;
            q.interactable = true;
        }
        skills.SetActive(true);
        sk = true;
        s.interactable = false;
    }
    /// <summary>
    /// This shows the stats panel, paired with the q button.
    /// </summary>
    public void Quests()
    {
        if(sk)
        {
            skills.SetActive(false);
            sk = false;
            s.interactable = true;
        }
        if(iv)
        {
            inv.SetActive(false);
            iv = false;
            i.interactable = true;
        }
        stats.SetActive(true);
        st = true;
        q.interactable = false;
    }
}
