/*
 * Enemy warship that steers toward one randomly chosen Target with a NavMeshAgent, fires aimed
 * broadsides at the player, and sinks when its health runs out. Start attaches a health bar and
 * caches the agent, player, Targets, GameManager and sound. enemyAttack and enemyattackright set
 * Fireleft and Fireright, and Update turns those flags into shots on 4-second timers.
 * OnTriggerEnter takes damage from player bullets.
 */
using UnityEngine;

public class enemy_ai : MonoBehaviour {
    public GameObject explosion;

    AudioSource sound;
    float cntwin = 0.2f;

    public float health;

    public bool isEnemy;

    public bool isFriend;

    public float speed;
    public float tspeed;

    public float bulletTime;

    public GameObject bullet;

    public Transform[] vectorbr;
    public Transform[] vectorbc;
    public Transform[] vectorbl;

    public bool die;

    private NavMeshAgent agent;
    private int targetIndex;
    public GameObject[] target;
    public GameObject hpbar;
    public float maxhealth;

    public float bulspeed;

    public bool autoaim;
    public bool aimleft;
    public bool aimmove;

    public GameObject ptcl;


    public GameObject player;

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

    public GameObject HpBarprefab;
    private float leftTimer;
    private float rightTimer;

    // Use this for initialization
    void Start() {

        // The bar is parented at local offset (0, 9, -3), so it moves with the ship.
        GameObject GOB = Instantiate(HpBarprefab);
        GOB.transform.parent = gameObject.transform;
        GOB.transform.localPosition = new Vector3(0, 9, -3);

        // hpbar is found through a findme component among the children rather than taken from GOB,
        // so the prefab needs findme.
        hpbar = gameObject.GetComponentInChildren<findme>().gameObject;
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindGameObjectWithTag("PlayerShip");
        target = GameObject.FindGameObjectsWithTag("Target");

        GM = GameObject.Find("GameManager").GetComponent<GameManager>();

        sound = GameObject.Find("sound").GetComponent<AudioSource>();

        // maxhealth is the inspector health at start; the bar later shows health divided by it.
        maxhealth = health;

        // A single random Target is chosen for the whole life of this ship; if no Target objects
        // exist, target[targetIndex] throws in Update.
        targetIndex = Random.Range(0, target.Length);
    }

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

                        // Shots are aimed: the direction from the vectorbc point to the player is
                        // normalised, so each bullet gets a push of exactly bulspeed at any
                        // distance.
                        Vector3 f = player.transform.position - vectorbc[i].position;
                        f.Normalize();

                        gob.GetComponent<Rigidbody>().AddForce(bulspeed * f);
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

                        Vector3 f = player.transform.position - vectorbc[i].position;
                        f.Normalize();

                        gob.GetComponent<Rigidbody>().AddForce(bulspeed * f);
                        gob = Instantiate(ptcl);
                        gob.transform.position = vectorbr[i].position;
                    }
                }
            }
        
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerBullet")
        {
            // If DAMAGEPlayer holds a fraction, the cast truncates it; e.g. 12.7 removes 12 from
            // the float health.
            health -= (int)Global.DAMAGEPlayer;

            gob = Instantiate(ptcl);
            gob.transform.position = other.transform.position;

            // The bullet stays active half a second longer before removal.
            Destroy(other.gameObject, 0.5f);
        }
    }

public bool Fireleft;
    public bool Fireright;


    void Update()
    {
        // Rolls the ship by sin(time)/30 degrees per frame about its local x axis, a sway that
        // stops when timeScale is zero.
        transform.Rotate(Mathf.Sin(Time.time) / 30 * Time.timeScale, 0, 0, Space.Self);
       
        // leftTimer and rightTimer count in seconds here, giving one broadside per side at most
        // every 4 seconds.
        leftTimer -= Time.deltaTime;
        rightTimer -= Time.deltaTime;

        if (!die)
        {
            // X scale is the health fraction; e.g. 75 of 100 gives 0.75.
            hpbar.transform.localScale = new Vector3(health / maxhealth,1,1);
                if ((player.transform.position - gameObject.transform.position).sqrMagnitude < 2500)

                    agent.SetDestination(target[targetIndex].transform.position);
            
            // The destination is refreshed every frame toward the Target picked in Start.
            agent.SetDestination(target[targetIndex].transform.position);

            if (Fireleft && leftTimer < 0)
            {
                leftTimer = 4;
                Fire(-1);
            }
            if (Fireright && rightTimer < 0)
            {
                rightTimer = 4;
                Fire(1);
            }


        }

        // Once health is zero, this runs every frame: the agent stays off, and the ship sinks 0.1
        // and tilts further each frame.
        if (health <= 0)
        {
            agent.enabled = false;
            health = 0;
            die = true;
            transform.position += new Vector3(0, -0.1f, 0);
            transform.Rotate(new Vector3(0.3f, 0, 0.05f));
            explosion.SetActive(true);
        }

        // oneshot limits the award to one per ship; e.g. on LevelCurrent 3 it adds 450.
        if (die && !oneshot)
        {
            oneshot = true;
            GM.ADDSCORE(150*GM.playerInfo.LevelCurrent);
        }

        // Removal waits for sinking; e.g. from y = 2 it takes about 20 dead frames to pass zero.
        if (transform.position.y<0)
        {
            Destroy(gameObject);
        }
    }



    private bool oneshot;


    void RotateTowards(Transform target)
    {
        Vector3 direction = (target.position - transform.position).normalized;

        Quaternion lookRotation = Quaternion.LookRotation(direction);
        this.transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime*100);
    }

}
