/*
 * Each LateUpdate projects two world-space corner transforms through the source camera and sets
 * this camera's normalized viewport rect and orthographic size to match.
 */
using UnityEngine;

// Make the script also work in edit mode.
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;

    public Transform topLeft;

    public Transform bottomRight;

    public float fullSize = 1f;

    private Camera mCam;

    private void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null)
            sourceCamera = Camera.main;
    }

    private void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            var tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            var br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // On a 1000x800 screen with tl (200,600) and br (700,200), the rect is x 0.2, y 0.25,
            // w 0.5, h 0.5. br.y gives the bottom edge because screen y grows upward.
            var rect = new Rect(tl.x/Screen.width, br.y/Screen.height, (br.x - tl.x)/Screen.width,
                (tl.y - br.y)/Screen.height);
            // Scales the orthographic size by the rect height, so fullSize applies when the rect
            // spans the full screen height.
            var size = fullSize*rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
