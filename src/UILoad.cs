using UnityEngine;

public class UILoad : MonoBehaviour
{
    public Transform Load;
    /// <summary>
    /// Degrees per second, applied negated about local z; 180 is a half turn each second.
    /// </summary>
    public float Speed = 180;
    // Update is called once per frame
    void Update()
    {
        //z轴自转
        Load.Rotate(0, 0, -Speed * Time.deltaTime, Space.Self);
    }
}
