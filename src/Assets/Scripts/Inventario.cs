/*
 * Holds parallel count, price and name arrays, writes names and counts to labels, and each frame
 * recomputes the total, the full flag and the load bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventario : MonoBehaviour
{
    public int[] cantidad;
    public int[] precio;
    public string[] nombre;
    public Image load;
    public Text[] cant;
    public Text[] namae;
    public float tope;
    public float tots;
    public bool can;

    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < cant.Length; i++)
        {
            cant[i].text = cantidad[i].ToString();
            namae[i].text = nombre[i];
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Sums only indices 0 to 11, so cantidad needs at least twelve entries.
        tots = cantidad[0] + cantidad[1] + cantidad[2] + cantidad[3] + cantidad[4] + cantidad[5] + cantidad[6] + cantidad[7] + cantidad[8] + cantidad[9] + cantidad[10] + cantidad[11];
        if(tots>=tope)
        {
            can = false;
        }
        else
        {
            can = true;
        }
        for (int i = 0; i < cant.Length; i++)
        {
            cant[i].text = cantidad[i].ToString();
        }
        // E.g. tots 30 and tope 60 fill half the bar.
        load.fillAmount = tots / tope;
    }
}
