using UnityEngine;
/// <summary>
/// Sets the camera's viewport rect to be equal to the specified rectangle.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    // Use this for initialization
    void Start() {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate() {
        if (topLeft != null && bottomRight != null) {
            if (topLeft.gameObject.activeInHierarchy) {
                Vector3 pos = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Viewport rects are normalized with the origin at the bottom left, so x comes
                // from topLeft and y from bottomRight. On a 1000x500 screen, markers at (100,400)
                // and (600,100) give (0.1, 0.2, 0.5, 0.6).
                Rect rect = new Rect(pos.x / Screen.width, br.y / Screen.height, (br.x - pos.x) / Screen.width,
                    (pos.y - br.y) / Screen.height);

                // The orthographic size scales with the rect height; with fullSize 1 the example
                // above gives 0.6.
                float targetSize = fullSize * rect.height;

                // Only update the camera when there is an actual change
                if (rect != mCam.rect) mCam.rect = rect;
                if (mCam.orthographicSize != targetSize) mCam.orthographicSize = targetSize;
                mCam.enabled = true;
            } else {
                // The camera is hidden whenever the top left marker is inactive.
                mCam.enabled = false;
            }
        }
    }
}
