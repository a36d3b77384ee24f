/*
 * Plays random music tracks back to back: a menu playlist in the "Menu" scene and a background
 * playlist in the gameplay scenes, with each clip paired with a wait time in a parallel array.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class musica : MonoBehaviour
{
    public AudioClip[] menu;
    public int[] menuTimes;

    public AudioClip[] background;
    public int[] backgroundTimes;

    public AudioSource repr;
    public bool inMenu;
    public bool can;


    void OnLevelWasLoaded()
    {
        Debug.Log("New Level");
        Scene scene = SceneManager.GetActiveScene();
        string n = scene.name;
        if (n == "Menu")
        {
            can = false;
            inMenu = true;
            StopAllCoroutines();
            StartCoroutine(playMe());
        }
        // Gameplay music only restarts when can is false, so moving between these two scenes keeps
        // the current track; loading Menu clears can again.
        if (n == "tierradenadie" || n == "sectores")
        {
            if (!can)
            {
                inMenu = false;
                StopAllCoroutines();
                StartCoroutine(playMe());
                can = true;
            }
        }

    }

    IEnumerator playMe()
    {
        repr.Stop();
        if (inMenu){
            int random = Random.Range(0, menu.Length);
            repr.PlayOneShot(menu[random]);
            // Waits the listed duration, then starts a fresh playMe; StopAllCoroutines is what
            // ends this chain.
            yield return new WaitForSeconds(menuTimes[random]);
            StartCoroutine(playMe());
        }

        else
        {
            int random = Random.Range(0, background.Length);
            repr.PlayOneShot(background[random]);
            yield return new WaitForSeconds(backgroundTimes[random]);
            StartCoroutine(playMe());
        }
    }

}
