/*
 * Passes pointer input on this object to MainCamera: each drag event, including the first, sends
 * its frame delta, and each scroll event sends its wheel delta.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SimpleManager : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
{
    public void OnBeginDrag(PointerEventData data)
    {
        MainCamera.drag(data.delta);
    }

    public void OnDrag(PointerEventData data)
    {
        MainCamera.drag(data.delta);
    }

    public void OnEndDrag(PointerEventData data)
    {

    }

    public void OnScroll(PointerEventData eventData)
    {
        MainCamera.scroll(eventData.scrollDelta);
    }
}
