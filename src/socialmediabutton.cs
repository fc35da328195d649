using UnityEngine;

public class socialmediabutton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Button handlers; each opens a fixed page outside the game through Application.OpenURL.
    /// </summary>
    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }
    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/example_studio");
    }
    public void Youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
    public void SeldeBex()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=EXAMPLE_DEVELOPER_ID");
    }
}
