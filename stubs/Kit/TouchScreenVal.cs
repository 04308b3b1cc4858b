// Replaces the first-person shooter kit's touch area, not the kit itself: the drag of a touch that
// began inside a rectangle of screen pixels (y up).
using UnityEngine;

public class TouchScreenVal
{
    Rect area;
    Vector2 began;
    bool dragging;

    public TouchScreenVal(Rect area)
    {
        this.area = area;
    }

    /// <summary>With fixdrag this frame's move of the touch, else its offset from where it began.</summary>
    public Vector2 OnDragDirection(bool fixdrag)
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                dragging = area.Contains(touch.position);
                began = touch.position;
            }
            else if (dragging && touch.phase == TouchPhase.Moved)
                return fixdrag ? touch.deltaPosition : touch.position - began;
            else if (touch.phase == TouchPhase.Ended)
                dragging = false;
        }
        return Vector2.zero;
    }
}
