/*
 * A Unity pickup that tints its parts by its value index and rolls an experience reward on spawn.
 * For three seconds it flies toward the player whenever they are within 10 units. On touching a
 * player whose inventory accepts items, it adds its quantity up to the inventory cap, grants
 * experience (levelling up on overflow), advances the Bases counter when its value matches, then
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loot : MonoBehaviour
{
    public Transform player;
    public Bases coso;
    public GameObject[] partes;
    public Material[] materiales;
    public int exp;
    public int valor;
    public int cantidad;
    public bool material;
    public bool stop;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Jugador").GetComponent<Transform>();
        coso = GameObject.Find("Camara B").GetComponent<Bases>();
        if(material == true)
        {
            for(int a = 0; a < partes.Length; a++)
            {
                // valor indexes materiales, so it must be a valid index; index 0 gets a gray
                // outline instead of the material colour.
                partes[a].GetComponent<MeshRenderer>().material = materiales[valor];
                if(valor != 0)
                {
                    partes[a].GetComponent<Outline>().OutlineColor = materiales[valor].color;
                }
                else
                {
                    partes[a].GetComponent<Outline>().OutlineColor = Color.gray;
                }
            }
        }
        // Example: expMax 250 rolls between 10 and 25; a roll of 12 with valor 2 and cantidad 3
        // gives (12+2)*3 = 42.
        exp = ((int)Random.Range(GameObject.Find("Jugador").GetComponent<Jugador>().expMax / 25, GameObject.Find("Jugador").GetComponent<Jugador>().expMax / 10)+ valor) * cantidad;
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        float dis = Vector3.Distance(player.position, transform.position);
        if (stop == false && dis < 10)
        {
            gameObject.transform.LookAt(player);
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 5);
            // The collider is a trigger only while homing, so pickup can happen only then;
            // otherwise it is solid.
            GetComponent<BoxCollider>().isTrigger = true;
        }
        else
        {
            GetComponent<BoxCollider>().isTrigger = false;
        }
    }

    void OnTriggerEnter(Collider otro)
    {
        if (otro.CompareTag("Jugador"))
        {
            if(otro.GetComponent<Inventario>().can == true)
            {
                GameObject.Find("Player").GetComponent<manager>().expGet += exp;
                // Only the free space is added when the stack would reach the cap: tope 20, tots
                // 18, cantidad 5 stores 2.
                if((otro.GetComponent<Inventario>().tots + cantidad) >= otro.GetComponent<Inventario>().tope)
                {
                    GameObject.Find("Player").GetComponent<manager>().rec += otro.GetComponent<Inventario>().tope - otro.GetComponent<Inventario>().tots;
                    otro.GetComponent<Inventario>().cantidad[valor] += (int)(otro.GetComponent<Inventario>().tope - otro.GetComponent<Inventario>().tots);
                    otro.GetComponent<Inventario>().tots += otro.GetComponent<Inventario>().tope - otro.GetComponent<Inventario>().tots;
                    if (exp < otro.GetComponent<Jugador>().expMax - otro.GetComponent<Jugador>().exp)
                    {
                        otro.GetComponent<Jugador>().exp += exp;
                    }
                    else
                    {
                        // exp becomes the negative overflow: expMax 100, exp 90, reward 25 gives
                        // 100-90-25 = -15, and the line after subeNivel adds the 15 back.
                        exp = (int)otro.GetComponent<Jugador>().expMax - (int)otro.GetComponent<Jugador>().exp - exp;
                        otro.GetComponent<Jugador>().subeNivel();
                        otro.GetComponent<Jugador>().exp += -exp;
                    }
                }

                else
                {
                    GameObject.Find("Player").GetComponent<manager>().rec += cantidad;
                    otro.GetComponent<Inventario>().cantidad[valor] += cantidad;
                    otro.GetComponent<Inventario>().tots += cantidad;
                    if (exp < otro.GetComponent<Jugador>().expMax - otro.GetComponent<Jugador>().exp)
                    {
                        otro.GetComponent<Jugador>().exp += exp;
                    }
                    else
                    {
                        exp = (int)otro.GetComponent<Jugador>().expMax - (int)otro.GetComponent<Jugador>().exp - exp;
                        otro.GetComponent<Jugador>().subeNivel();
                        otro.GetComponent<Jugador>().exp += -exp;
                    }
                }

                if(coso.objetoNF == valor)
                {
                    coso.avance += cantidad;
                }
                Destroy(gameObject);
            }

            else
            {
                // A full inventory freezes the pickup, turning its collider solid on the next
                // Update.
                stop = true;
            }
        }
    }

    IEnumerator wait()
    {
        // Homing lasts three seconds after spawn, after which stop ends it.
        yield return new WaitForSeconds(3);
        stop = true;
    }
}
