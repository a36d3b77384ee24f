/*
 * A bullet that removes dano from what it hits and counts shots and hits on the Player manager. A
 * player bullet adds one to disp when it starts and one to acu on hitting an Enemigo, Enemigo2 or
 * Asteroide. An enemy bullet hurts only a Jugador. Any other contact returns before Destroy, so
 * the bullet flies on.
 */
using UnityEngine;

public class Bala : MonoBehaviour
{
    public int dano;
    public bool player;

    void Start()
    {
        if (player == true)
        {
            GameObject.Find("Player").GetComponent<manager>().disp += 1;
        }
    }

    void OnTriggerEnter(Collider otro)
    {
        if (player == true)
        {
            if (otro.GetComponent<Enemigo>() != null)
            {
                otro.GetComponent<Enemigo>().vida -= dano;
            }
            else if (otro.GetComponent<Enemigo2>() != null)
            {
                otro.GetComponent<Enemigo2>().vida -= dano;
            }
            else if (otro.GetComponent<Asteroide>() != null)
            {
                otro.GetComponent<Asteroide>().vida -= dano;
            }
            else
            {
                return;
            }
            GameObject.Find("Player").GetComponent<manager>().acu += 1;
        }
        else
        {
            if (otro.GetComponent<Jugador>() == null)
            {
                return;
            }
            otro.GetComponent<Jugador>().vida -= dano;
        }
        Destroy(gameObject);
    }
}
