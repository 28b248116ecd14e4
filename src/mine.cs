/*
 * The object named ShipPlayer or anything tagged bot triggers the explosion and removes the mine
 * after 0.5 seconds.
 */
using UnityEngine;

public class mine : MonoBehaviour {

    public GameObject exploison;

    void OnTriggerEnter(Collider other)
    {
        if (other.name=="ShipPlayer" || other.tag == "bot")
        {
            exploison.SetActive(true);
            Destroy(gameObject, 0.5f);
        }
    }
}
