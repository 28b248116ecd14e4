/*
 * Upgrade shop for three levels kept in PlayerPrefs as lvl0 to lvl2, defaulting to 1 and mirrored
 * on sliders. Buying spends the saved Score. resume loads Screen1, and loadinglevel shows the
 * Loading object before loading Level1.
 */
using UnityEngine;
using UnityEngine.UI;

public class fireshop : MonoBehaviour {
    public Slider[] sliders;
    public int spent;
    public int[] lvl;
    public Text[] spentT;
    
    public Text  score;

    public GameObject Loading;

	// Use this for initialization
	void Start () {
        lvl = new int[3];
        for (int i = 0; i < lvl.Length; i++)
        {
            lvl[i] = PlayerPrefs.GetInt("lvl" + i, 1);

        }
        for (int i = 0; i < lvl.Length; i++)
        {
            sliders[i].value = lvl[i];
        }

        UpdateScore();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void buy(int i)
    {
        // The cost is lvl[i] × spent, and Score must exceed it strictly; e.g. level 2 with spent
        // 100 costs 200, so a score of 250 leaves 50 and a score of 200 is refused.
        if (PlayerPrefs.GetInt("Score", 0) > lvl[i] * spent)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - lvl[i] * spent);
            lvl[i]++;
            sliders[i].value = lvl[i];
            PlayerPrefs.SetInt("lvl" + i, lvl[i]);
            UpdateScore();
        } 
    }

    void UpdateScore()
    {
        score.text = PlayerPrefs.GetInt("Score", 0).ToString();
        // spentT indexes lvl, so it may hold at most three texts.
        for (int i = 0; i < spentT.Length; i++)
        {
           spentT[i].text = (lvl[i]*spent).ToString();
        }

    }

    public void resume()
    {
        Application.LoadLevel("Screen1");
    }

    public void loadinglevel()
    {
        Loading.SetActive(true);
        Application.LoadLevel("Level1");
    }
}
