/*
 * Right-side twin of the left sensor. While a bot or PlayerShip is inside, it keeps the parent
 * enemy_ai's Fireright flag set, and it clears the flag on exit.
 */
using UnityEngine;

public class enemyattackright : MonoBehaviour {

    enemy_ai parent;
	// Use this for initialization
	void Start () {
        parent = gameObject.transform.parent.GetComponent<enemy_ai>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bot" || other.tag == "PlayerShip")
        {
            parent.Fireright = true;

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "bot" || other.tag == "PlayerShip")
        {
            // A single bool, so the first exit clears it even if another target remains inside.
            parent.Fireright = false;

        }
    }
}
