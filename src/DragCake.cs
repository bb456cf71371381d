/*
 * Drags an object freely under the mouse at its own screen depth and raises down, move and up
 * events for listeners, the same way as Drag but with no bounds, flag or sound.
 */
using System;
using UnityEngine;


/// <summary>
/// The OnMouse callbacks need a collider on the object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragCake : MonoBehaviour {

    private Vector3 screenPoint;
    private Vector3 offset;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        // screenPoint keeps the object's depth for both the offset and the drag. The offset keeps
        // the grab point under the cursor.
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 cursorScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint) + offset;
        // There is no clamp, so the object follows the cursor anywhere on its depth plane.
        transform.position = cursorPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }

    void OnMouseUp()
    {
        // Restores the cursor hidden in OnMouseDown.
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
