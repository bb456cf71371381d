/*
 * Drags named kitchen items with the mouse. When an item's centre enters its target zone, the step
 * is handed to an activity component on the object named ActivityOne. The object's name decides
 * which scale tween stops and which hint shows on press, and which zone and call apply while
 * dragging. On release an item snaps back to where it was pressed, unless a drop succeeded and
 * removed this component first.
 */
using UnityEngine;

public class DragCakes : MonoBehaviour {

    /// <summary>
    /// Position at the press, restored in OnMouseUp.
    /// </summary>
    Vector3 oldPos;
    /// <summary>
    /// Fixed distance from the camera used as the drag plane, so every item moves at the same depth
    /// whatever its own.
    /// </summary>
    float distance = 7.5f;
    void OnMouseDown()
    {
        // For these five items a running ScaleTo tween is stopped so it does not fight the drag.
        if (this.gameObject.transform.name == "SugarBox2")
        {
            iTween.Stop(gameObject, "ScaleTo");
        }
        else if (this.gameObject.transform.name == "cornstarch Box")
        {
            iTween.Stop(gameObject, "ScaleTo");
        }
        else if (this.gameObject.transform.name == "Salt")
        {
            iTween.Stop(gameObject, "ScaleTo");
        }
        else if (this.gameObject.transform.name == "SourCream")
        {
            iTween.Stop(gameObject, "ScaleTo");
        }
        else if (this.gameObject.transform.name == "ChessBowl")
        {
            iTween.Stop(gameObject, "ScaleTo");
        }

        oldPos = gameObject.transform.position;
        // Every press plays the button sound, whatever the item.
        SoundManager.PlaySfx("Button2");

        // Only the cookies bowl and the blender body ask ActivityOne for a hint on press.
        if (this.gameObject.transform.name == "CookiesBowl")
        {
            GameObject.Find("ActivityOne").GetComponent<ActivityOne>().CookiesHint();
        }
        else if (this.gameObject.transform.name == "BlenderBody")
        {
            GameObject.Find("ActivityOne").GetComponent<ActivityOne>().BlenderHint();
        }
    }

		
    void OnMouseDrag()
    {
        // No grab offset is kept, so the item's centre jumps to the cursor.
        Vector3 cursorScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint);
        transform.position = cursorPosition;

        // Each zone is an open range on x and y only. For the cookies bowl, a point at (4.0, 4.0)
        // is inside, while x = 3.44 exactly is not. z is not tested.
        if (this.gameObject.transform.name == "CookiesBowl")
        {
            if (gameObject.transform.position.x > 3.44f)
            {
                if (gameObject.transform.position.x < 5.000f)
                {
                    if (gameObject.transform.position.y > 3.44f)
                    {
                        if (gameObject.transform.position.y < 5.000f)
                        {
                            GameObject.Find("ActivityOne").GetComponent<ActivityOne>().CookiesMoveAndRotate();
                            // Removing this component stops its callbacks, so the item is not
                            // dragged again and OnMouseUp does not pull it back to oldPos.
                            Destroy(gameObject.GetComponent<DragCakes>());
                        }
                    }
                }
            }
        }
        else if (this.gameObject.transform.name == "CapBlend")
        {
            if (gameObject.transform.position.x > 3.44f)
            {
                if (gameObject.transform.position.x < 5.000f)
                {
                    // The cap's zone starts lower on y, at 2.44, than the cookies bowl's zone.
                    if (gameObject.transform.position.y > 2.44f)
                    {
                        if (gameObject.transform.position.y < 5.000f)
                        {
                            GameObject.Find("ActivityOne").GetComponent<ActivityOne>().CapBlendPlace();
                            Destroy(gameObject.GetComponent<DragCakes>());
                        }
                    }
                }
            }
        }
        else if (this.gameObject.transform.name == "BlenderBody")
        {
            if (gameObject.transform.position.x > -1.000f)
            {
                if (gameObject.transform.position.x < 2.000f)
                {
                    if (gameObject.transform.position.y > -1.000f)
                    {
                        if (gameObject.transform.position.y < 2.000f)
                        {

                            GameObject.Find("ActivityOne").GetComponent<ActivityOne>().BlendDropInPan();
                            Destroy(gameObject.GetComponent<DragCakes>());
                        }
                    }
                }
            }
        }

        else if (this.gameObject.transform.name == "PaneWithBase")
        { 
            
            if (gameObject.transform.position.x > -3.340f)
            {
                if (gameObject.transform.position.x < -0.440f)
                {
                    if (gameObject.transform.position.y > 1.00f)
                    {
                        if (gameObject.transform.position.y < 3f)
                        {

                            // The pan calls ActivityTwo, which is looked up on the same
                            // ActivityOne object as the other handlers.
                            GameObject.Find("ActivityOne").GetComponent<ActivityTwo>().PanInHotPlate();
                            Destroy(gameObject.GetComponent<DragCakes>());
                        }
                    }
                }
            }
        }
        else if (this.gameObject.transform.name == "SugarBox2" || this.gameObject.transform.name == "cornstarch Box" || this.gameObject.transform.name == "Salt" || this.gameObject.transform.name == "SourCream")
        {
            // These four items share one zone and one handler, which receives the item itself.
            if (gameObject.transform.position.x > -3.340f)
            {
                if (gameObject.transform.position.x < -0.440f)
                {
                    if (gameObject.transform.position.y > 1.00f)
                    {
                        if (gameObject.transform.position.y < 3f)
                        {

                            GameObject.Find("ActivityOne").GetComponent<ActivityThree>().DragToTheBowL(gameObject);
                            // After the hand-off, the item is set to a fixed point inside the zone
                            // before this component is removed.
                            gameObject.transform.position = new Vector3(-2.000f, 2.5f, 0.0f);
                        Destroy(gameObject.GetComponent<DragCakes>());
                        }
                    }
                }
            }
        }
        else if (this.gameObject.transform.name == "ChessBowl")
        {
            // The ChessBowl zone starts at x = -2.34, narrower on the left than the zones above.
            if (gameObject.transform.position.x > -2.340f)
            {
                if (gameObject.transform.position.x < -0.440f)
                {
                    if (gameObject.transform.position.y > 1.00f)
                    {
                        if (gameObject.transform.position.y < 3f)
                        {

                            GameObject.Find("ActivityOne").GetComponent<ActivityThree>().ChessPutInPan();
                            Destroy(gameObject.GetComponent<DragCakes>());
                        }
                    }
                }
            }
        }
    }

    void OnMouseUp()
    {
        // Runs on every release while the component exists, so a drop outside any zone returns the
        // item.
        gameObject.transform.position = oldPos;
    }
}
