// Stand-in for the Quick Outline asset's Outline component: it only keeps the colour that Loot sets.
using UnityEngine;

public class Outline : MonoBehaviour
{
    public Color OutlineColor = new Color(1, 1, 1);
}
