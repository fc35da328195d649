/*
 * Turns drags of the first touch into pushes on the bean's rigidbody. A touch start records
 * startpos; while the finger moves, a push is applied every 0.3 s of moving frames, and lifting
 * after moving gives a last push, which holding still or a cancel removes.
 */
using UnityEngine;

public class swipescript : MonoBehaviour
{
    private float length;
    private bool isSwiping;
    private Vector3 swipe;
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
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // Pushes are measured from this point for the whole touch, so each later push
                // grows with total drag distance, not the distance since the previous push.
                swipe = Vector3.zero;
                length = 0;
                isSwiping = false;
                Vector2 touchPosition = Input.GetTouch(0).position;
                startpos = new Vector3(touchPosition.x, touchPosition.y, 0);
            }
        }
        if(Input.touchCount >0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            { 
                isSwiping = true;
                // timer is not cleared on touch start, so leftover time from an earlier drag
                // counts toward the first push of the next.
                timer += Time.deltaTime;
                if(timer >= 0.3f)
                {
                    Vector2 touchPosition = Input.GetTouch(0).position;
                    endpos = new Vector3(touchPosition.x, touchPosition.y, 0);
                    swipe = endpos - startpos;
                    length = swipe.magnitude;
                    // Force scales with drag and frame time: a 200-pixel drag at 0.016 s per frame
                    // gives a force of 3.2.
                    coffeebody.AddForceAtPosition(swipe * Time.deltaTime, touchPosition);
                    tosssound.Play();
                    timer = 0;
                }
            }
        }
        if(Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Canceled)
            {
                isSwiping = false;
            }
        }
        if(Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // Holding still, like a cancel, clears isSwiping, so lifting the finger then gives no
            // final push.
            if (touch.phase == TouchPhase.Stationary)
            {
                isSwiping = false;
            }
        }
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // No sound plays here, unlike the periodic push.
            if (touch.phase == TouchPhase.Ended && isSwiping)
            {
                Vector2 touchPosition = Input.GetTouch(0).position;
                endpos = new Vector3(touchPosition.x, touchPosition.y, 0);
                swipe = endpos - startpos;
                length = swipe.magnitude;
                coffeebody.AddForceAtPosition(swipe * Time.deltaTime, touchPosition);
            }
        }
    }
}
