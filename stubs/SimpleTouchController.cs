// Small working replacement for the third-party touch pad that PlayerMoveController1 reads.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleTouchController : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {
    public event Action<Vector2> TouchEvent;
    public event Action<bool> TouchStateEvent;
    private Vector2 touchPosition;

    /// <summary>
    /// The touch's offset from the pad's centre as a fraction of half the pad's size, at most 1 long; zero while untouched.
    /// </summary>
    public Vector2 GetTouchPosition { get { return touchPosition; } }

    public void OnPointerDown(PointerEventData ped) {
        TouchStateEvent?.Invoke(true);
    }

    public void OnDrag(PointerEventData ped) {
        RectTransform rect = (RectTransform)transform;
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, ped.position, ped.pressEventCamera, out local);
        touchPosition = new Vector2(local.x / (rect.sizeDelta.x / 2), local.y / (rect.sizeDelta.y / 2));
        if (touchPosition.magnitude > 1) {
            touchPosition = touchPosition.normalized;
        }
        TouchEvent?.Invoke(touchPosition);
    }

    public void OnPointerUp(PointerEventData ped) {
        touchPosition = Vector2.zero;
        TouchStateEvent?.Invoke(false);
    }
}
