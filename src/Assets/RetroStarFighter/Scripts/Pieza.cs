/*
 * Applies configured values to a ship: one method sets an enemy timer, and the other adds bonuses
 * to the player's stats.
 */
using UnityEngine;

public class Pieza : MonoBehaviour {

    public Enemigo nave;
    public float disparo;
    public Jugador player;

    public int hp, dmg, spd, trn;
    public float rof;

    public void activa()
    {
        nave.time = disparo;
    }
    public void Activame2()
    {
        player.vidaMax = player.vidaMax + hp;
        player.dano = player.dano + dmg;
        player.acel = player.acel + spd;
        player.espera = player.espera + rof;
        // The turn bonus counts double, so trn 3 adds 6 to velGiro.
        player.velGiro = player.velGiro + trn*2;
    }
}
