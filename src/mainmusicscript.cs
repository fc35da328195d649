using UnityEngine;

public class mainmusicscript : MonoBehaviour
{
    private void Awake()
    {
        GameObject[] musicObjects;
        musicObjects = GameObject.FindGameObjectsWithTag("music");
        // When a copy already exists, this newer one destroys itself so only one keeps playing
        // across scenes.
        if (musicObjects.Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
