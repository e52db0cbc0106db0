/*
 * Spawns the LevelManager prefab once, named so the GameObject.Find lookups elsewhere locate it,
 * keeps it across loads, then destroys this bootstrap object.
 */
using UnityEngine;

public class s_bootstrap : MonoBehaviour {

public GameObject prefabLM;
	
    void Start () {
        GameObject go = GameObject.Find("LevelManager");

        if (go==null) {
            GameObject manager = Instantiate(prefabLM);
            manager.name = "LevelManager";
            DontDestroyOnLoad (manager);
        }
        
        Destroy(gameObject);
    }
}
