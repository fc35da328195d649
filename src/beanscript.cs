using UnityEngine;

public class beanscript : MonoBehaviour
{
    public multiplierscript multiscript;
    
    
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
        // Landing on a cup's liquid counts as a hit and feeds the combo bar.
        if (coll.gameObject.tag == "liquid")
        {
            multiscript.Hit();
        }
    }
}
