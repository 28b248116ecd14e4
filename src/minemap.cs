/*
 * Scatters K copies of the prefab at start, each shifted randomly in x and z from the prefab's own
 * position and named mine.
 */
using UnityEngine;

public class minemap : MonoBehaviour {

    public GameObject prefab;
    public int K;

    // Use this for initialization
    void Start () {
        for (int i = 0; i < K; i++)
        {

            // The integer Range excludes its upper bound, so offsets run from -200 to 199.
            GameObject myGame = Instantiate(prefab, new Vector3(prefab.transform.position.x + Random.Range(-200, 200), prefab.transform.position.y, prefab.transform.position.z + Random.Range(-200, 200)), prefab.transform.rotation) as GameObject;
            myGame.name = "mine";
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
