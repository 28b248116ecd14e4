/*
 * Side sensor for an enemy ship. While a collider tagged bot or PlayerShip is inside, it keeps the
 * parent enemy_ai's Fireleft flag set, and it clears the flag on exit.
 */
using UnityEngine;

public class enemyAttack : MonoBehaviour {


    enemy_ai parent;
	// Use this for initialization
	void Start () {
        // The parent has to carry enemy_ai.
        parent = gameObject.transform.parent.GetComponent<enemy_ai>();
	}
	
	void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bot" || other.tag == "PlayerShip")
        {
            parent.Fireleft = true;
           
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "bot" || other.tag == "PlayerShip")
        {
            // A single bool, so the first exit clears it even if another target is still inside.
            parent.Fireleft = false;

        }
    }
}
