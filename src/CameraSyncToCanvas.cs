/*
 * At start, moves the camera to the canvas's local x and y, keeping the camera's own z, and sets
 * its orthographic size to the canvas's local y.
 */
using UnityEngine;

public class CameraSyncToCanvas : MonoBehaviour {

    public RectTransform canvas;
    public Camera toSync;
    // Use this for initialization
    void Start () {
        Vector3 cameraPos = toSync.transform.position;

        cameraPos.x = canvas.localPosition.x;
        cameraPos.y = canvas.localPosition.y;

        toSync.transform.position = cameraPos;
        toSync.orthographicSize = canvas.localPosition.y;
        
	}
    

}
