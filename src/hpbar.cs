using UnityEngine;

public class hpbar : MonoBehaviour {

    SpriteRenderer hp;

    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Facing the main camera keeps the bar readable; this needs a camera tagged MainCamera.
        transform.LookAt(Camera.main.transform.position);
    }
}
