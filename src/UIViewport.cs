using UnityEngine;

/// <summary>
/// Attaching this script to a camera makes it orthographically project a region of the scene
/// specified by the target object's bounds, such as a collider or a panel.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Nothing changes until both corners are assigned, and sourceCamera must be non-null by
		// then.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect is normalized with a bottom-left origin, so br.y is the lower edge.
			// For example, tl.y 600 and br.y 200 on an 800-high screen give y 0.25 and height 0.5.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Adjust the camera's size and scale
			float size = fullSize * rect.height;

			// Only assign these values if they have changed. Changing them Every LateUpdate would be wasteful.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
