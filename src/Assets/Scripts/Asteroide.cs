/*
 * Each frame after vida drops to zero or below, the asteroid drops a copy of its loot marked with
 * mat, gives it a small push forward and destroys itself.
 */
using UnityEngine;

public class Asteroide : MonoBehaviour
{
    public int mat;
    public int vida;
    public GameObject loot;

    void Update()
    {
        if (vida <= 0)
        {
            GameObject clone = Instantiate(loot, transform.position, transform.rotation);
            clone.GetComponent<Loot>().valor = mat;
            clone.GetComponent<Rigidbody>().AddForce(clone.transform.forward * Random.Range(5, 10));
            Destroy(gameObject);
        }
    }
}
