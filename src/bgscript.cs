using UnityEngine;

public class bgscript : MonoBehaviour
{
    public GameObject bg;
    public GameObject bean;
    private bool isInst;
    // Start is called before the first frame update
    void Start()
    {
        bean = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // When the bean comes within 17.5 units, spawn the next tile 19.5 units right, once per
        // tile.
        if(bean.transform.position.x>transform.position.x-17.5 && !isInst)
        {
            Instantiate(bg, new Vector2(transform.position.x + 19.5f, transform.position.y), transform.rotation); 
            isInst = true;
        }
        // Tiles more than 60 units behind the bean are removed.
        if(bean.transform.position.x>transform.position.x+60)
        {
            Destroy(gameObject);
        }
    }
}
