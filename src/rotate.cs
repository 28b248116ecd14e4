using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rolls the object back and forth on its local x axis and stops while timeScale is 0.
        transform.Rotate(Mathf.Sin(Time.time)/30* Time.timeScale,0, 0, Space.Self);
    }
}
