using UnityEngine;

public class mainmenumechanim : MonoBehaviour
{
    public GameObject standofbean;
    public Animator mainmenuanim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Play()
    {
        // Play only hides the stand object; it loads no scene itself.
        standofbean.SetActive(false);
    }
    public void About()
    {
        // About and Back fire the menu animator's triggers of the same names.
        mainmenuanim.SetTrigger("About");
    }
    public void BackAbout()
    {
        mainmenuanim.SetTrigger("Back");
    }
    public void Exit()
    {
        Application.Quit();
    }
}
