/*
 * Moves this object every frame to the attached touch controller's last touched point; it stays
 * put until AttachController is called.
 */
using UnityEngine;

public class DestinationCursor : MonoBehaviour {
    ScreenTouchController controller;

    public void AttachController(ScreenTouchController controller)
    {
        this.controller = controller;
    }

    void Update()
    {
        if (controller == null)
        {
            return;
        }

        transform.position = controller.LastTouchedPoint();
    }
}
