/*
 * Each frame pulses the assigned material between black and white and circles its texture offset
 * with radius 0.05.
 */
using UnityEngine;

public class flash : MonoBehaviour {

    private int i;
    private Color color;
    public Material mat;
    private MeshRenderer rend;
	
	void Start () {
        rend = GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        float lerp = Mathf.PingPong(Time.time, 1);
        // Changing mat affects every renderer that uses this same Material.
        mat.color = Color.Lerp(Color.black, Color.white, lerp);

        float offsetx = Mathf.Cos(Time.time) * 0.05f;
        float offsety = Mathf.Sin(Time.time) * 0.05f;
        mat.mainTextureOffset = new Vector2(offsetx, offsety);
    }
}
