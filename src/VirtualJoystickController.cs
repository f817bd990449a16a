/*
 * Turns a held pointer into movement relative to a fixed screen origin, and stops the player when
 * the pointer is released.
 */
using UnityEngine;

public class VirtualJoystickController : Controller
{
    Vector3 orignPoint;
    private Vector3 dir;
    void Start()
    {
        orignPoint = new Vector3(Screen.width * 0.5f, Screen.height * 0.2f, 0.0f);
    }

    public Vector3 GetOriginPoint() { return orignPoint; }

    void Update()
    {
        if (me == null)
        {
            return;
        }

        if (Input.GetMouseButton(0))
        {
            // Screen x maps to world x and screen y to world z, in pixels: on a 1080x1920 screen
            // the origin is (540, 384), so a pointer at (640, 584) gives (100, 0, 200).
            dir = new Vector3(Input.mousePosition.x - orignPoint.x, 0, Input.mousePosition.y - orignPoint.y);
            me.MoveTo(me.transform.position + dir);
        }
        else
        {
            me.Stop();
            dir = Vector3.zero;
        }
    }

    public Vector3 GetDir()
    {
        return dir;
    }
}
