/*
 * When a bot or PlayerShip enters this trigger, the parent turns to face it.
 */
using UnityEngine;

public class rotateto : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.tag== "bot" || other.tag=="PlayerShip")
        {
            transform.parent.transform.LookAt(other.gameObject.transform.position);
        }
    }
}
