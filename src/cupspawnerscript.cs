/*
 * Builds an endless row of cups to the right of the bean and keeps the score text. Cups form a
 * chain: each new one sits 7.9 to 13 units right of lastcup at a random height between -6 and 0.9,
 * and the cups list, trimmed from its front elsewhere, is topped back up to 8.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cupspawnerscript : MonoBehaviour
{
    public GameObject cup;
    public GameObject bean;
    public GameObject lastcup;
    public List<GameObject> cups;
    private int score;
    public Text scoretext;
    public Text finalscoretext;
    public Text highscoretext;
    public Text finalhighscoretext;
    public GameObject pointdet;


    // Start is called before the first frame update
    void Start()
    {
        GameObject tempcup = Instantiate(cup);
        tempcup.transform.position = new Vector3(bean.transform.position.x + Random.Range(7.9f, 13), Random.Range(-6,0.9f));
        GameObject tempcup1 = Instantiate(cup);
        tempcup1.transform.position = new Vector3(tempcup.transform.position.x + Random.Range(7.9f, 13), Random.Range(-6, 0.9f));
        GameObject tempcup2 = Instantiate(cup);
        tempcup2.transform.position = new Vector3(tempcup1.transform.position.x + Random.Range(7.9f, 13), Random.Range(-6, 0.9f));
        lastcup = tempcup2;
        cups.Add(tempcup);
        cups.Add(tempcup1);
        cups.Add(tempcup2);
    }

    // Update is called once per frame
    void Update()
    {
        highscoretext.text = PlayerPrefs.GetInt("Highscore").ToString();
        finalhighscoretext.text = PlayerPrefs.GetInt("Highscore").ToString();
        Debug.Log(cups.Count);
        // Spawns at most one cup per frame, so a gap of several cups refills over several frames.
        if(cups.Count < 8)
        {
            SpawnCup();
        }
    }
    public void SpawnCup()
    {
        GameObject newcup = Instantiate(cup);
        newcup.transform.position = new Vector3(lastcup.transform.position.x + Random.Range(7.9f, 13), Random.Range(-6, 0.9f));
        cups.Add(newcup);
        lastcup = newcup;
    }
    public void AddScore()
    {
        // Each landing earns the current multiplier; skipped cups add 2 × (Multi + 1) ×
        // multiplier, so Multiplier 2 and Multi 1 give 2 + 8 = 10.
        score += PlayerPrefs.GetInt("Multiplier");
        if(PlayerPrefs.GetInt("Multi") != 0)
        {
            score += (2 * (PlayerPrefs.GetInt("Multi") + 1) * PlayerPrefs.GetInt("Multiplier"));
        }
        scoretext.text = score.ToString();
        finalscoretext.text = score.ToString();
    }
}
