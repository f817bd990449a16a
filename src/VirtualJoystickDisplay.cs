/*
 * Places the joystick graphic at the controller's origin height in canvas units. Each frame it
 * offsets the carrot a fixed distance along the controller's direction.
 */
using UnityEngine;

public class VirtualJoystickDisplay : MonoBehaviour {
    VirtualJoystickController controller;
    public RectTransform carrot;
    public Canvas canvas;
    float size;

    public void AttachController(VirtualJoystickController controller)
    {
        this.controller = controller;
        Vector3 pos = controller.GetOriginPoint();
        float height = canvas.GetComponent<RectTransform>().sizeDelta.y;
        // Converts screen pixels to canvas units: an origin at 0.2 of the screen height on a
        // 1280-tall canvas gives y = 256.
        float normalized = height * (pos.y / Screen.height);
        RectTransform rt = GetComponent<RectTransform>();
        Vector2 p = rt.anchoredPosition;
        p.y = normalized;
        rt.anchoredPosition = p;
        size = rt.sizeDelta.x * 0.2f;
    }

	// Update is called once per frame
	void Update () {
        if (controller == null)
        {
            return;
        }

        // The direction is normalized, so the carrot sits size units out, for example 60 for a
        // 300-wide rect; a zero direction returns it to the centre.
        Vector3 delta = controller.GetDir().normalized * size;
        carrot.localPosition = new Vector2(delta.x, delta.z);
	}
}
