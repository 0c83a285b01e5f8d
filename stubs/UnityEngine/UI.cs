// Stands in for the Unity engine's UI and event system: values are kept and read back.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);

        public bool preserveAspect { get; set; }

        public Sprite overrideSprite { get; set; }
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// The value is stored as set, unlike Unity's Slider, which clamps it to its range.
        /// </summary>
        public float value { get; set; }
    }

    public class InputField : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
