using UnityEngine;

public class camerascript : MonoBehaviour
{
    public GameObject coffeebean;
    // Start is called before the first frame update
    void Start()
    {
        // Clears the skipped-cup count left over from the previous game.
        PlayerPrefs.SetInt("Multi", 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the bean, held 5 units back on z.
        gameObject.transform.position = new Vector3(coffeebean.transform.position.x, coffeebean.transform.position.y, coffeebean.transform.position.z - 5);
    }
}
