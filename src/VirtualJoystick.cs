/*
 * On-screen joystick: presses and drags on the background image set InputDirection, an x-z vector
 * of length at most 1, and move the child knob image to match; releasing the pointer resets both
 * to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {

    private Image bgImage;
    private Image joystickImg;
    public Vector3 InputDirection { set; get; }

    void Start () {

        bgImage = GetComponent<Image>();
        // The knob image must be the first child.
        joystickImg = transform.GetChild(0).GetComponent<Image>();
        InputDirection = Vector3.zero;

    }

public virtual void OnDrag (PointerEventData ped) {

        Vector2 pos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle
       (bgImage.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {

            pos.x = (pos.x / bgImage.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);

            // Local coordinates run from -size to 0 under pivot 1 and from 0 to size under pivot
            // 0, and both branches map them onto -1 to 1. Example: pivot 0, width 200, local x 150
            // gives 0.75, then 0.5.
            float x = (bgImage.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
            float y = (bgImage.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;

            InputDirection = new Vector3(x, 0, y);
            // Diagonals are clamped, so (1, 0, 1) becomes about (0.71, 0, 0.71); the knob moves at
            // most a third of the background size.
            InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

            //Move Joystick Image
            joystickImg.rectTransform.anchoredPosition = new Vector3(
                InputDirection.x * (bgImage.rectTransform.sizeDelta.x / 3),
                InputDirection.z * (bgImage.rectTransform.sizeDelta.y / 3));
        }
    }

    public virtual void OnPointerDown (PointerEventData ped) {

        // Forwarding the press to OnDrag sets a direction at the first touch, before any movement.
        OnDrag(ped);
    }
    public virtual void OnPointerUp (PointerEventData ped) {

        InputDirection = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;

    }
}
