/*
 * Turns human about the world up axis for as long as a pointer is held on this element. The
 * pointer handlers only toggle isDown, and Update applies the turn each frame. The direction comes
 * from whichever of left or Right was called last; before either is called, buttonName is null and
 * the turn takes the negative direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnLongPress : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler
{
    private bool isDown;
    public GameObject human;
    public GameObject Exit;
    public GameObject pop_Up;
    private string buttonName;
    private float delay = 2.2f;
    /// <summary>
    /// Degrees per second; at 30, a two-second hold turns 60 degrees.
    /// </summary>
    public int speed = 30;
    //获得当前状态
    public void OnPointerDown (PointerEventData eventData)
    {
        isDown = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the element stops the turn even while the button is still pressed.
        isDown = false;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
    }
    void Update()
    {
        //如果当前状态为按下，
        if (isDown)
        {
            if (buttonName == "Left")
            {
                human.transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);

            }
            else
            {
                human.transform.Rotate(-Vector3.up * speed * Time.deltaTime, Space.World);

            }
        }
    }
   
    public void left()
    {
        buttonName = "Left";
    }
    public void Right()
    {
        buttonName = "Right";
    }
}
