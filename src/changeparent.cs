using UnityEngine;

public class changeparent : MonoBehaviour {

    GameObject parent;
	// Use this for initialization
	void Start () {

        // The object follows the first PlayerShip-tagged object; if none exists, Start throws.
        parent = GameObject.FindGameObjectWithTag("PlayerShip");
        transform.position = parent.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Only the position is copied, so rotation stays free.
        transform.position = parent.transform.position;
	}
}
