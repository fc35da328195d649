using UnityEngine;

/// <summary>
/// Flings the bean from touch swipes, reading only the first touch.
/// </summary>
public class swipescript : MonoBehaviour
{
    private float length;
    private bool SW;
    private Vector3 final;
    private Vector3 startpos;
    private Vector3 endpos;
    public Rigidbody2D coffeebody;
    private float timer;
    private bool isMoved;
    public AudioSource tosssound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount > 0)
        {
            Touch tempForStartPos = Input.GetTouch(0);
            if (tempForStartPos.phase == TouchPhase.Began)
            {
                final = Vector3.zero;
                length = 0;
                SW = false;
                Vector2 tempForStartPos1 = Input.GetTouch(0).position;
                startpos = new Vector3(tempForStartPos1.x, tempForStartPos1.y, 0);
            }
        }
        if(Input.touchCount >0)
        {
            Touch tempForMidPos = Input.GetTouch(0);
            if (tempForMidPos.phase == TouchPhase.Moved)
            { 
                SW = true;
                timer += Time.deltaTime;
                // Moving frames add to timer; every 0.3 s of them applies a push along the swipe
                // so far and plays the toss sound.
                if(timer >= 0.3f)
                {
                    Vector2 tempForMidPos1 = Input.GetTouch(0).position;
                    endpos = new Vector3(tempForMidPos1.x, tempForMidPos1.y, 0);
                    final = endpos - startpos;
                    length = final.magnitude;
                    // Force grows with the pixel distance from the swipe start and is scaled by
                    // frame time.
                    coffeebody.AddForceAtPosition(final * Time.deltaTime, tempForMidPos1);
                    tosssound.Play();
                    timer = 0;
                }
            }
        }
        if(Input.touchCount > 0)
        {
            Touch tempForCancel = Input.GetTouch(0);
            if(tempForCancel.phase == TouchPhase.Canceled)
            {
                SW = false;
            }
        }
        if(Input.touchCount > 0)
        {
            Touch tempForEnd = Input.GetTouch(0);
            // Holding still, like a cancel, clears SW, so lifting the finger then gives no final
            // push.
            if (tempForEnd.phase == TouchPhase.Stationary)
            {
                SW = false;
            }
        }
        if (Input.touchCount > 0)
        {
            Touch tempForMoved = Input.GetTouch(0);
            // On release after a move, one last push along the full swipe from its start.
            if (tempForMoved.phase == TouchPhase.Ended && SW)
            {
                Vector2 tempForMoved1 = Input.GetTouch(0).position;
                endpos = new Vector3(tempForMoved1.x, tempForMoved1.y, 0);
                final = endpos - startpos;
                length = final.magnitude;
                coffeebody.AddForceAtPosition(final * Time.deltaTime, tempForMoved1);
            }
        }
    }
}
