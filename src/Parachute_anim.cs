/*
 * Runs a timed cutscene ending. 16 seconds after Start it disables the HeliAnim, turns on the
 * parachute camera and destroys one helicopter object. Two seconds later it spawns an explosion at
 * Bomb1 and hides the other helicopter, and 0.5 seconds after that it returns to scene 0. Each
 * step schedules the next with Invoke by method name, so renaming a method breaks the chain
 * without a compile error.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Parachute_anim : MonoBehaviour
{
    public GameObject Parachute_cam;
    public GameObject Heli_destroy;
    public GameObject Explosion_Prefab;
    public GameObject Bomb1;
    public GameObject Pehla_HeliDestroy;
    public HeliAnim Start_Anim;

    public void Start()
    {
        Invoke("Pehla_script", 16);
    }

    public void Update()
    {
    }

    public void Pehla_script()
    {
        Start_Anim.enabled = false;
        Parachute_cam.SetActive(true);
        Destroy(Pehla_HeliDestroy);
        Invoke("Explosion_script", 2);
    }

    public void Explosion_script()
    {
        GameObject obj = (GameObject)Instantiate(Explosion_Prefab, Bomb1.transform.position, Bomb1.transform.rotation);
        Destroy(obj, 1f);
        Heli_destroy.SetActive(false);
        Invoke("Level_load", 0.5f);
    }

    public void Level_load()
    {
        StartCoroutine(Load());
        Application.LoadLevel(0);
    }

    public IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0.0f);
    }
}
