/*
 * Fits the camera's viewport to a centered 16:9 area, adding bars top and bottom or left and
 * right.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        float targetaspect = 1.7777778f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        float scaleheight = windowaspect / targetaspect;

        Camera camera = GetComponent<Camera>();

        // A 4:3 window gives scaleheight 1.333 / 1.778 = 0.75, so height 0.75 and y 0.125; wider
        // windows shrink the width instead.
        if(scaleheight < 1.0f)
        {
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2f;

            camera.rect = rect;
        }
        else
        {
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2f;
            rect.y = 0;

            camera.rect = rect;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
