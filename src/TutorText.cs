/*
 * At Awake, shows how many EnemyShip-tagged objects exist; on the first Update it pauses the game
 * through GameManager and swaps in a general message.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorText : MonoBehaviour
{
	int t = 1;
	void Awake ()
	{
		t = 1;
		gameObject.GetComponent<Text> ().text =
			"Destroy " + GameObject.FindGameObjectsWithTag ("EnemyShip").Length.ToString () + "\nenemy ships"; 

	}

	void Update ()
	{
		// t makes the pause and the text swap happen only once.
		if (t > 0) {
			GameObject.Find ("GameManager").GetComponent<GameManager> ().ChangeState ("Pause");
			gameObject.GetComponent<Text> ().text = "Destroy enemy ships!";
			t = 0;
		}
		
	}
}
