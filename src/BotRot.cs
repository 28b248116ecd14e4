/*
 * Each frame while the GameManager is in the Play state, turns the object by -sp degrees about Y,
 * with no frame-time scaling.
 */
using UnityEngine;

public class BotRot : MonoBehaviour
{
		public float sp;

		void Start ()
		{
	
		}

		void Update ()
		{
				if (GameObject.Find ("GameManager").GetComponent<GameManager> ().gameState == GameManager.GameState.Play) {
						transform.Rotate (new Vector3 (0, -sp, 0));
				}
		}
}
