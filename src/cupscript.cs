/*
 * Tracks one cup: landing the bean in it scores and pans the camera ahead, while passing it
 * without landing raises the "Multi" count of skipped cups that the next landing turns into bonus
 * points. Start finds its partners by tag, so those tagged objects must exist when the cup spawns.
 */
using UnityEngine;

public class cupscript : MonoBehaviour
{
    public GameObject scenecamera;
    public GameObject bean;
    private bool isCollided;
    private bool isTriggered;
    private bool isMulti;
    public cupspawnerscript spawnerscript;
    public multiplierscript multiscript;
    private  bool isBonusAdd;
    // Start is called before the first frame update
    void Start()
    {
        scenecamera = GameObject.FindGameObjectWithTag("MainCamera");
        bean = GameObject.FindGameObjectWithTag("Player");
        spawnerscript = GameObject.FindGameObjectWithTag("cupspawner").GetComponent<cupspawnerscript>();
        multiscript = GameObject.FindGameObjectWithTag("multi").GetComponent<multiplierscript>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isCollided)
        {
            scenecamera.transform.position = new Vector3(scenecamera.transform.position.x + 0.1f, scenecamera.transform.position.y, scenecamera.transform.position.z);
            // The pan stops once the camera leads the bean by more than 12 units.
            if (scenecamera.transform.position.x > bean.transform.position.x + 12)
            {
                Debug.Log("yeah boy");
                isCollided = false;
                isTriggered = true;
            }
        }
        // Counts at most once per cup, and not after the bean has landed in it.
        if(transform.position.x + 3 < bean.transform.position.x && !isBonusAdd && !isTriggered)
        {
            PlayerPrefs.SetInt("Multi", PlayerPrefs.GetInt("Multi") + 1);
            Debug.Log(PlayerPrefs.GetInt("Multi"));
            isBonusAdd = true;
        }
    }
    public void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player" && !isTriggered)
        {
            isTriggered = true;
            isCollided = true;
            multiscript.Hit();
            // AddScore must come before the reset below, because it reads "Multi" to size the
            // bonus.
            spawnerscript.AddScore();
            PlayerPrefs.SetInt("Multi", 0);
        }
    }
}
