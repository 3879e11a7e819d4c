/*
 * Turns this object to face the same direction as the assigned camera each frame. It also sets
 * CameraGetController._instance.isInWindow, which is true only when the object was rendered since
 * the previous frame.
 */
using UnityEngine;
using Vuforia;

public class Guaiwu : MonoBehaviour {
    public Transform Camera;
    private float lastTime;
    private float curtTime;
    public bool isRendering = true;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // Any touch that ends switches the device camera to continuous autofocus.
            CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
        }

        this.transform.forward = Camera.forward;
        // OnWillRenderObject stamps curtTime only when the object is about to render, so an
        // unchanged value since the last frame means it was not rendered. It is false on the first
        // frame, when both values are zero.
        isRendering = curtTime != lastTime;

        if (isRendering)
        {
            CameraGetController._instance.isInWindow = true;
        }
        else
        {
            CameraGetController._instance.isInWindow = false;
        }

        lastTime = curtTime;
    }

    void OnWillRenderObject()
    {
        curtTime = Time.time;
    }
}
