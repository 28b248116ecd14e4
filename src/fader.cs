/*
 * Each frame blends this renderer's material between red and green and scrolls its texture offset
 * diagonally at 0.5 per second.
 */
using UnityEngine;

public class fader : MonoBehaviour {

	Renderer rend;
	Color  colorStart = Color.red;
	Color colorEnd = Color.green;
	float duration = 1.0f;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// PingPong runs 0 to 1 and back each second; e.g. at Time.time 1.5 the colour is halfway.
		float lerp = Mathf.PingPong(Time.time, duration) / duration;
		rend.material.color = Color.Lerp(colorStart, colorEnd, lerp);
		float offsetx = Time.time*.5f+1;
		float offsety = Time.time*.5f+1;
		rend.material.mainTextureOffset = new Vector2(offsetx, offsety);
	}

}
