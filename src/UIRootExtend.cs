/*
 * Reads the screen size once in Awake. When the screen's width-to-height ratio is below 800:480,
 * it enlarges the camera's orthographic size so that the standard width still fits.
 */
using UnityEngine;

[RequireComponent(typeof(UICamera))]
public class UIRootExtend : MonoBehaviour {

    float device_height;
    float device_width;
    readonly float standard_height = 480;
    readonly float standard_width = 800;

    void Awake()
    {
        device_width = Screen.width;
        device_height = Screen.height;
        SetCameraSize();
    }
    private void SetCameraSize()
    {
        float adaptSizeH=0f;
        float width_rate = standard_width / standard_height;
        float height_rate = device_width / device_height;
        if (height_rate < width_rate)
        {
            // For a 1024 by 768 screen, 1.667 / 1.333 gives a size of 1.25. Wider screens keep the
            // camera's current size.
            adaptSizeH = width_rate / height_rate;
            camera.orthographicSize = adaptSizeH;
        }
    }
}
