/*
 * Lets the player drag an object with the mouse inside a fixed box, keeps a mixing sound playing
 * while it moves, and raises down, move and up events for listeners. OnMouseDown records the
 * object's screen depth and grab offset, and OnMouseDrag reuses both each frame. OnMouseUp ends
 * the drag, clearing the shared rotationCookiesActive flag and stopping the sound.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity sends the OnMouse callbacks only to objects with a collider, so requiring the box keeps
/// them working.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour {

    private Vector3 screenPoint;
    private Vector3 offset;

    /// <summary>
    /// Each event is raised only when a handler is attached, and always after that step's own work.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    bool UpMove;
    bool downMove;
    void OnMouseDown()
    {
        // screenPoint keeps the tool's depth. The grab offset is taken at that depth.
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
        // The same depth as the offset.
        Vector3 cursorScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint) + offset;

        // Each axis is clamped on its own. A cursor x of 0.5 gives 0.336 and a y of 1.0 gives 1.5,
        // so the object stays inside this box whatever the offset.
        float clampX = Mathf.Clamp(cursorPosition.x, -0.082f, 0.336f);
        float clampY = Mathf.Clamp(cursorPosition.y, 1.500f, 1.6f);
        float clampZ = Mathf.Clamp(cursorPosition.z, -0.2f, 0.226f);
        // The flag stays true for the whole drag and is cleared only in OnMouseUp.
        if(GameManager.Instance.rotationCookiesActive == false)
        {
            GameManager.Instance.rotationCookiesActive = true;
        }
        transform.position = new Vector3(clampX, clampY, clampZ);
        if (clampX <= - 0.01)
        {
            // Play is called only when the source is silent, so the clip is not restarted every
            // frame.
            if (GameObject.Find("MixingSouce").GetComponent<AudioSource>().isPlaying == false)
            {
                GameObject.Find("MixingSouce").GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (GameObject.Find("MixingSouce").GetComponent<AudioSource>().isPlaying == false)
            { 
               GameObject.Find("MixingSouce").GetComponent<AudioSource>().Play();
            }

        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        if(ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        GameManager.Instance.rotationCookiesActive = false;
        // Stopping here pairs with the plays in OnMouseDrag, so the sound lasts only as long as
        // the drag.
        if (GameObject.Find("MixingSouce").GetComponent<AudioSource>().isPlaying  == true)
        {
            GameObject.Find("MixingSouce").GetComponent<AudioSource>().Stop();
            
        }
    }
}
