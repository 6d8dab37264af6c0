/*
 * Turns a mouse press and release into a swipe direction. The start point is taken on button down;
 * on release the drag is compared with 50 px horizontally and 100 px vertically. Direction is
 * reset each frame, so a swipe shows for that release frame only.
 */
using UnityEngine;

public class TouchInputs : MonoBehaviour {

    private static TouchInputs instance;

    private Vector3 touchPosition;
    private float swipeResistanceX = 50f;
    private float swipeResistanceY = 100f;


    public static TouchInputs Instance
    {
        get
        {
            return instance;
        }
    }


    public SwipeDirection Direction
    {
        get;
        set;
    }
	
    void Start()
    {
        // The static Instance stays null until this Start has run.
        instance = this;
    }

	// Update is called once per frame
	void Update () {
        Direction = SwipeDirection.none;

        // The start point is taken once, when the button goes down.
        if(Input.GetMouseButtonDown(0))
        {
            touchPosition = Input.mousePosition;
        }

        if(Input.GetMouseButtonUp(0))
        {
            // Start minus end: for a press at (100,100) released at (200,120), tDir is (-100,-20).
            // That gives Right, while the y of 20 stays under 100.
            Vector2 tDir = touchPosition - Input.mousePosition;

            if(Mathf.Abs(tDir.x) >swipeResistanceX)
            {
                // The |= lets a diagonal swipe hold both a horizontal and a vertical flag.
                Direction |= (tDir.x < 0) ? SwipeDirection.Right : SwipeDirection.Left;
            }
            if (Mathf.Abs(tDir.y) > swipeResistanceY)
            {
                Direction |= (tDir.y < 0) ? SwipeDirection.Up : SwipeDirection.Down;
            }
        }
	}
}
