using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenuplay : MonoBehaviour
{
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
        // Any collision at all loads the game scene, whatever the other object is.
        SceneManager.LoadScene(1);
    }
}
