/*
 * Removes a bullet when it hits an object tagged EnemyShip, or when it falls below height 27,
 * where it first spawns prefab five units above its position.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public GameObject prefab;

	void Awake ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
		if (transform.position.y < 27) {
			
			Instantiate (prefab, transform.position + Vector3.up * 5, Quaternion.identity);
			Destroy (gameObject);
		}
		
		
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "EnemyShip") {
			Destroy (gameObject);
		}
	}
}
