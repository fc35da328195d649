using UnityEngine;

public class deletecup : MonoBehaviour
{
    public GameObject bean;
    public cupspawnerscript spawnerscript;
    // Start is called before the first frame update
    void Start()
    {
        bean = GameObject.FindGameObjectWithTag("Player");
        spawnerscript = GameObject.FindGameObjectWithTag("cupspawner").GetComponent<cupspawnerscript>();
    }

    // Update is called once per frame
    void Update()
    {
        // Cups 40 units behind the bean are removed, dropping the list's first entry; this relies
        // on cups falling behind in the order they were added.
        if(transform.position.x +40 < bean.transform.position.x)
        {
            Destroy(gameObject);
            spawnerscript.cups.RemoveAt(0);
        }
    }
}
