/*
 * Destroys its game object about one second after Awake, counting down by frame time.
 */
using UnityEngine;

public class DeleteOnTime : MonoBehaviour
{

	private float t;

	void Awake ()
	{
		t = 1f;
	}
	
	void Update ()
	{
		t -= Time.deltaTime;
		if (t < 0) {
			Destroy (gameObject);
		}
	}
}
