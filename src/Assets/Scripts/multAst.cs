/*
 * Spawns a randomly chosen asteroid prefab at each pos transform, then gives every entry in asts
 * this object's mat value.
 */
using UnityEngine;



public class multAst : MonoBehaviour
{
    public int mat;
    public GameObject[] asteroides;
    public Transform[] pos;
    public Asteroide[] asts;

    public void Start()
    {
        for (int i = 0; i < pos.Length; i++)
        {
            // asts needs at least as many slots as pos.
            asts[i] = Instantiate(asteroides[Random.Range(0, asteroides.Length)], pos[i].position, pos[i].rotation).GetComponent<Asteroide>();
        }

        for (int i = 0; i < asts.Length; i++)
        {
            asts[i].mat = mat;
        }
    }
}
