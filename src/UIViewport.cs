/*
 * Each LateUpdate, fits this camera's viewport to the screen area between topLeft and bottomRight
 * as sourceCamera sees them, and scales its orthographic size by that area's height fraction.
 */
using UnityEngine;

/// <summary>
/// Simple script that allows the camera to be smoothly transitioned from one UI point to another.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// For example, on a 1000x800 screen, points at (100,600) and (500,200) give the rect
			// (0.1, 0.25, 0.4, 0.5), so size is 0.5 times fullSize.
			Rect rect = new Rect(a.x / Screen.width,
				b.y / Screen.height,
				(b.x - a.x) / Screen.width,
				(a.y - b.y) / Screen.height);
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
