/*
 * Turns touch and mouse input into views of the object this component sits on. One finger dragging
 * mostly sideways spins the object about its Y axis. Dragging mostly vertically moves the main
 * camera's height within 1 to 1.8. Two fingers pinch to change the main camera's orthographic size
 * within 0.25 to 1.3, with t flagging the first frame of a pinch. Mouse callbacks record a
 * horizontal drag amount.
 */
using UnityEngine;

public class TestInput : MonoBehaviour
{
    public float mousespeed = 6f;
    private float distance = 10f;
    public float speed = 0.07f;
    Vector3 oldPosition;
    private bool onDrag = false;
    private float zSpeed;
    private float X;
    private float mXY;
    Vector2 m_screenpos = new Vector2();
    float lastDist;
    float curDist;
    int t = 0;
    void Start()
    {
        oldPosition = Camera.main.transform.position;
    }

    void Update()
    {
        if(Input.touchCount == 1)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
                if(Mathf.Abs(deltaPosition.x)>Mathf.Abs(deltaPosition.y))
                {
                    // The turn is 30 degrees per second per pixel of sideways movement, in the
                    // reverse direction: deltaX 10 at 60 fps turns about -5 degrees.
                    transform.Rotate(new Vector3(0f, 30.0f * -deltaPosition.x, 0f) * Time.deltaTime);
                }
                else if (Mathf.Abs(deltaPosition.y) > Mathf.Abs(deltaPosition.x))
                {
                    Camera.main.transform.position = new Vector3(Camera.main.transform.position.x,
                        Mathf.Clamp(Camera.main.transform.position.y - deltaPosition.y * speed * Time.deltaTime, 1f, 1.8f),
                        Camera.main.transform.position.z);


                }
            }
        }

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Touch touch1 = Input.GetTouch(0);  //获取到第一个点
                Touch touch2 = Input.GetTouch(1);  //获取到第二个点
                curDist = Vector2.Distance(touch1.position, touch2.position); //得到那一瞬间的距离
                // On the first moving frame of a pinch, lastDist is seeded with the current
                // distance, so that frame's zoom step is 0 instead of a jump.
                if (t == 0)
                {
                    lastDist = curDist;
                    t++;
                }
                distance = curDist - lastDist;  //距离的一个递增的过程
                // Spreading the fingers 50 pixels apart in one frame lowers the size by 0.5, which
                // zooms in.
                Camera.main.orthographicSize = Mathf.Clamp( Camera.main.orthographicSize - distance / 100,0.25f, 1.3f);
                lastDist = curDist;
            }
        }
        //少于两指时  重置对比距离
        if (Input.touchCount < 2)
        {
            t = 0;
        }
    }

    /// <summary>
    /// Unity calls these only when the pointer hits a collider on this object.
    /// </summary>
    private void OnMouseDown()
    {
        X = 0;
    }
    private void OnMouseDrag()
    {
        onDrag = true;
        X = -Input.GetAxis("Mouse X");
        // mXY is the magnitude of X, with zero replaced by 1.
        mXY = Mathf.Sqrt(X * X);
        if (mXY == 0)
        {
            mXY = 1;
        }

    }
    /// <summary>
    /// Returns mousespeed once a drag has set onDrag, and 0 before that.
    /// </summary>
    float RiSpeed()
    {
        if (onDrag == true)
        {
            zSpeed = mousespeed;
        }
        else
        {
            zSpeed = 0;
        }
        return zSpeed;


    }
}
