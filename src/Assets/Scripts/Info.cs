/*
 * Drives an inventory panel that lets the player pick a material and an amount, then remove that
 * amount from the shared Inventario. A key toggles the panel, and each frame the labels are
 * refreshed from the selected index. The next/last and more/less methods step the index and amount
 * with wrap-around. burnMe toggles a second panel, and quemame applies the removal and closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Info : MonoBehaviour
{
    public KeyCode inventario;
    public GameObject inv;
    public GameObject burn;
    public bool abierto;
    public bool burnAbierto;
    public int current;
    public int cantidad;
    public Inventario inventory;
    public Text objeto;
    public Text quantity;


    // Start is called before the first frame update
    void Start()
    {
        inv.SetActive(false);
        abierto = false;
    }

    // Update is called once per frame
    void Update()
    {
        objeto.text = inventory.nombre[current];
        // Shows chosen amount over stock, e.g. "2/5".
        quantity.text = cantidad.ToString() + "/" + inventory.cantidad[current].ToString();
        if (Input.GetKeyUp(inventario))
        {
            if(abierto == true)
            {
                // Closing discards the chosen amount so a reopened panel starts at zero.
                cantidad = 0;
                inv.SetActive(false);
                abierto = false;
            }
            else if(abierto == false)
            {
                inv.SetActive(true);
                abierto = true;
            }
        }
    }

    public void cierra()
    {
        inv.SetActive(false);
        abierto = false;
    }

    public void cantMore()
    {
        // Wraps from the full stock back to zero; with stock 3 the amount goes 0,1,2,3,0.
        if(cantidad>=inventory.cantidad[current])
        {
            cantidad = 0;
        }
        else
        {
            cantidad += 1;
        }
    }

    public void cantLess()
    {
        if (cantidad <= 0)
        {
            // Wraps from zero up to the full stock of the current material.
            cantidad = inventory.cantidad[current];
        }
        else
        {
            cantidad -= 1;
        }
    }

    public void nextMat()
    {
        if (current >= inventory.cantidad.Length-1)
        {
            current = 0;
        }
        else
        {
            current += 1;
        }
        // Reset because the old amount may exceed the new material's stock.
        cantidad = 0;
    }
    public void lastMat()
    {
        if (current <= 0)
        {
            current = inventory.cantidad.Length-1;
        }
        else
        {
            current -= 1;
        }
        cantidad = 0;
    }

    public void burnMe()
    {
        if (burnAbierto == true)
        {
            burn.SetActive(false);
            burnAbierto = false;
        }
        else if (burnAbierto == false)
        {
            burn.SetActive(true);
            burnAbierto = true;
        }
    }

    public void quemame()
    {
        // Subtracts from both the selected stock and the running total; Inventario recomputes tots
        // from the counts each frame.
        inventory.cantidad[current] -= cantidad;
        inventory.tots -= cantidad;
        cantidad = 0;
        burn.SetActive(false);
        burnAbierto = false;
    }
}
