/*
 * Hit flash for a UI Image. It starts invisible, and StartFade shows it white at alpha intensity.
 * Update then lowers alpha by speed per second until it passes zero, then hides it and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class fader2hit : MonoBehaviour {

    public bool on;
    public float intensity;
    public float speed;

    private float t;


	void Awake () {
        t = 0;
        cimg = GetComponent<Image>().color;
        GetComponent<Image>().color = new Color(1,1,1,0);
    }

    public void StartFade()
    {
        GetComponent<Image>().color = new Color(1, 1, 1, intensity);
        t = intensity;
        on = true;
    }

    private Color cimg;

    void Update()
    {
        if(on)
        {
            // For example, intensity 0.6 with speed 2 fades out in 0.3 seconds.
            t -= Time.deltaTime*speed;
            GetComponent<Image>().color = new Color(1, 1, 1, t);
            if (t < 0)
            {
                t = 0;
                GetComponent<Image>().color = new Color(1, 1, 1, 0);
                on = false;
            }
        }
    }
}
