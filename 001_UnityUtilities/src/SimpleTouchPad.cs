using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Touch area: GetDirection is the unit vector from where the pointer went down to where it is
/// dragged, zero when not touched.
/// </summary>
public class SimpleTouchPad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    private Vector2 Origin;
    private Vector2 Direction;

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        Origin = pointerEventData.position;
    }

    public void OnDrag(PointerEventData pointerEventData)
    {
        Vector2 delta = pointerEventData.position - Origin;
        Direction = delta.normalized;
    }

    public void OnPointerUp(PointerEventData pointerEventData)
    {
        Direction = Vector2.zero;
    }

    public Vector2 GetDirection()
    {
        return Direction;
    }
}
