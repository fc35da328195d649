/*
 * Runs a combo meter: Hit adds 10 to multifill, which drains each frame by 0.01 times the shown
 * multiplier; filling past multilimit levels up and raises the limit by 10, emptying levels down.
 * The shown value, "1" at level 0, is published as "Multiplier" for scoring.
 */
using UnityEngine;
using UnityEngine.UI;
public class multiplierscript : MonoBehaviour
{
    public Image multibar;
    private float multilimit;
    private float multifill;
    private int multinumber;
    public Text multitext;
    public AudioSource hitsound;
    public AudioSource upsound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("Multiplier", int.Parse(multitext.text));
        // Runs first so level 1 falls straight to 0 instead of shrinking the limit.
        if(multifill < 0 && multinumber == 1)
        {
            multinumber = 0;
        }
        if(multifill < 0 && multinumber != 0)
        {
            multinumber--;
            multilimit -= 10;
            multifill = multilimit - 0.1f;
            Debug.Log("increment");
        }
        // multilimit starts at 0, so the first Hit (fill 10) at once lifts level 1 to 2 with a
        // limit of 10.
        if(multifill > multilimit && multinumber != 0)
        {
            multifill -= multilimit;
            multilimit += 10;
            multinumber++;
            upsound.Play();
        }
        if(multinumber != 0)
        {
            multifill -= 0.01f * int.Parse(multitext.text);
            Debug.Log("yoyoyoyoyo");
        }
        multibar.fillAmount = multifill / multilimit;
        multitext.text = multinumber.ToString();
        if(multinumber == 0)
        {
            multibar.fillAmount = 0;
            multitext.text = "1";
        }
        Debug.Log(multinumber);
    }
    public void Hit()
    {
        multifill += 10;
        hitsound.Play();
        if (multinumber == 0)
        {
            multinumber = 1;
        }
    }
}
