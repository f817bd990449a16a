using UnityEngine;

public class ScreenTouchController : Controller
{
    Vector3 lastTouchedPoint;

    public Vector3 LastTouchedPoint() { return lastTouchedPoint; }

    void Update()
    {
        if (me == null || !Input.GetMouseButton(0))
        {
            return;
        }

        // The ground lies at y 0, as far below the camera as the camera is high.
        Vector3 touch = Input.mousePosition;
        touch.z = Camera.main.transform.position.y;
        lastTouchedPoint = Camera.main.ScreenToWorldPoint(touch);
        // The character keeps walking there after the release.
        me.MoveTo(lastTouchedPoint);
    }
}
