using UnityEngine;

public class splashscreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(true);
        GameObject[] splashObjects;
        splashObjects = GameObject.FindGameObjectsWithTag("splash");
        // Keeps only the first splash object across scene loads; later copies destroy themselves.
        if (splashObjects.Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
