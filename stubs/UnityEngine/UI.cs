// Plain stand-in for the Unity engine: UI components and pointer events.
using UnityEngine.EventSystems;

namespace UnityEngine {
    public static class RectTransformUtility {
        /// <summary>
        /// Ignores cam, rotation and scale and always returns true; Unity projects through the
        /// camera and can return false.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour {
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Slider : Behaviour {
        public float value { get; set; }
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IDragHandler {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler {
        void OnPointerUp(PointerEventData eventData);
    }
}
