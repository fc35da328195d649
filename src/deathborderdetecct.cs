/*
 * On the player's touch, plays the death animation, saves the final score as high score if larger,
 * and counts games so an ad is tried once five or more have been counted.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class deathborderdetecct : MonoBehaviour
{
    public Animator deathanim;
    public Text finalscoretext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            deathanim.SetTrigger("Dead");
            if(int.Parse(finalscoretext.text) > PlayerPrefs.GetInt("Highscore"))
            {
                PlayerPrefs.SetInt("Highscore", int.Parse(finalscoretext.text));
            }
            PlayerPrefs.SetInt("gamesPlayed", (PlayerPrefs.GetInt("gamesPlayed") + 1));
            // The counter is reset only inside ShowAd after an ad actually shows, so when none is
            // ready it keeps climbing and each later death tries again.
            if (PlayerPrefs.GetInt("gamesPlayed") >= 5)
            {
                ShowAd();
            }
            Destroy(gameObject);
        }
    }
    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            PlayerPrefs.SetInt("gamesPlayed", 0);
        }
    }
}
