/*
 * Waypoint-following gunship. Start finds the GameManager and the sound object, then turns toward
 * currWP. Each Update moves the ship toward currWP and, when fireCountdown runs out, calls Fire
 * for each side whose flag is set. Trigger contacts advance waypoints and apply bullet damage.
 * Once health reaches zero, the ship sinks and is destroyed.
 */
using UnityEngine;

public class ai_bot : MonoBehaviour {

    private float cntwin = 0.2f;

    public int health;

    public bool isEnemy;

    public bool isFriend;

    public float speed;
    public float tspeed;

    public float bulletTime;

    public GameObject bullet;
    public Transform[] vectorbr;
    public Transform[] vectorbc;
    public Transform[] vectorbl;

    private AudioSource sound;
    private bool die;
    public float bulspeed;

    public bool autoaim;
    public bool aimleft;
    public bool aimmove;

    public GameObject ptcl;


    private float btime;

    GameManager GM;

    Rigidbody rb;

    GameObject gob;
    GameObject hlbr;

    GameObject cam;
    Transform vcam;

    GameObject WHL;

    public GameObject ENCNT;


    GameObject MPP;
    GameObject[] MPE;

    // Use this for initialization
    void Start() {


        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        RotateTowards(currWP);
        sound = GameObject.Find("sound").GetComponent<AudioSource>();
    }

    /// <summary>
    /// x selects the broadside: -1 fires every point in vectorbl, 1 every point in vectorbr, and
    /// other values do nothing. vectorbc needs at least as many entries as the side array used.
    /// </summary>
    public void Fire(int x)
    {
        
            if (GM.gameState == GameManager.GameState.Play)
            {
                if (x == -1)
                {
                    btime = bulletTime;
                    GameObject.Find("SoundBabah1").GetComponent<AudioSource>().Play();
                    btime += Random.Range(-1.2f, 0.5f);

                    for (int i = 0; i < vectorbl.Length; i++)
                    {
                        gob = Instantiate(bullet);
                        gob.transform.position = vectorbl[i].position;

                        Debug.Log(vectorbl[i].position - vectorbc[i].position);

                        // The force is not normalised, so it grows with the gap between the side
                        // point and its vectorbc point; e.g. 2 units apart with bulspeed 100 gives
                        // a push of 200.
                        gob.GetComponent<Rigidbody>().AddForce(bulspeed * (vectorbl[i].position - vectorbc[i].position));
                        gob = Instantiate(ptcl);
                        gob.transform.position = vectorbl[i].position;
                    }
                }
                else if (x == 1)
                {
                    btime = bulletTime;
                    GameObject.Find("SoundBabah1").GetComponent<AudioSource>().Play();
                    btime += Random.Range(-1.2f, 0.5f);

                    for (int i = 0; i < vectorbr.Length; i++)
                    {
                        gob = Instantiate(bullet);
                        gob.transform.position = vectorbr[i].position;

                        Debug.Log(vectorbr[i].position - vectorbc[i].position);

                        gob.GetComponent<Rigidbody>().AddForce(bulspeed * (vectorbr[i].position - vectorbc[i].position));
                        gob = Instantiate(ptcl);
                        gob.transform.position = vectorbr[i].position;
                    }
                }
            }
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Only a collider named exactly WP1 advances the route, always to its wp's first nextWp
        // entry.
        if (other.name == "WP1")
        {
            currWP = other.GetComponent<wp>().nextWp[0];
        }

        if (other.tag == "EnemyBullet") {
            health -= 10;
        }
    }

    public Transform currWP;

    public bool Fireleft;
    public bool Fireright;

    void Update()
    {

        // fireCountdown counts frames, so firing happens about every 41 frames and the rate
        // depends on frame rate.
        fireCountdown--;

        if (health>0)
        {
            // Forward is local, so the ship moves 10 units per second along its facing, which
            // LookAt then points at currWP.
            transform.Translate(Vector3.forward * Time.deltaTime * 10f);
            transform.LookAt(currWP);
            if (fireCountdown < 0)
            {
                fireCountdown = 40;

                if (Fireleft)
                {
                    Fire(-1);
                }
                if (Fireright)
                {
                    Fire(1);
                }
            }
        }

        // The die flag makes this run once: the sound plays, the ship drops 0.2 and tilts a single
        // time, and Destroy removes it 5 seconds later. Movement has already stopped because
        // health gates it.
        if (!die && health<=0)
        {
            die = true;
            sound.Play();
            transform.position = transform.position + new Vector3(0, -0.2f, 0);
            transform.Rotate(new Vector3(0.3f, 0, 0.05f));
            Destroy(gameObject, 5);
        }
    }

    private int fireCountdown;
    void RotateTowards(Transform target)
    {
        Vector3 direction = (target.position - transform.position).normalized;

        Quaternion lookRotation = Quaternion.LookRotation(direction);
        // Slerp clamps its factor to 1, so at typical frame times (0.016 × 100 = 1.6) the rotation
        // snaps straight to the target.
        this.transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 100);
    }




}
