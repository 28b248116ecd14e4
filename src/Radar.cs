/*
 * Drives a radar display: the panel turns with the player's yaw, and each radar image is moved to
 * its enemy's x and z offset from the player divided by coaf, tinted red only within range.
 * Enemies pair with images by array index, and the enemy list is refreshed once every 50 frames.
 */
using UnityEngine;

public class Radar : MonoBehaviour
{
    private const float MAXR = 150;

    //obj
    public GameObject[] gr;

    private Transform pltr;
    private GameObject[] enemies;
    private Color calpha;
    private float x;
    private float y;
    private float a;

    /// <summary>
    /// Compared against the squared distance, so a range of 100 units needs a value of 10000.
    /// </summary>
    public float distance = 0;
    public float coaf = 0;

    // Use this for initialization
    void Awake()
    {
        calpha = new Color(1, 1, 1, 0);
        pltr = GameObject.Find("ShipPlayer").transform;
        enemies = GameObject.FindGameObjectsWithTag("EnemyShip");
        gr = GameObject.FindGameObjectsWithTag("radar");
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.frameCount % 50 == 1)
        {
            enemies = GameObject.FindGameObjectsWithTag("EnemyShip");
        }

        a = pltr.transform.rotation.eulerAngles.y;
        transform.rotation = Quaternion.Euler(0, 0, a);

        for (int i = 0; i < gr.Length; i++)
        {
            //disable image
            gr[i].GetComponent <UnityEngine.UI.Image>().color = calpha;
        }

        //update
        for (int i = 0; i < enemies.Length; i++)
        {
            // Destroyed enemies compare equal to null in Unity and are skipped, as are enemies
            // beyond the number of images.
            if(enemies[i] != null && i < gr.Length)
            {
                //get delta u_u
                Vector3 v = (enemies[i].transform.position - pltr.position);
                if (v.sqrMagnitude < distance)
                {
                    gr[i].GetComponent<UnityEngine.UI.Image>().color = Color.red;
                }
                else
                {
                    gr[i].GetComponent<UnityEngine.UI.Image>().color = calpha;
                }

                //rotate arrow
                a = pltr.rotation.eulerAngles.y;
                gr[i].transform.localPosition = new Vector3(v.x / coaf, v.z / coaf, 0);
            }
        }
    }
}
