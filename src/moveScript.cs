/*
 * Records the first touch's per-frame movement delta; isMoved is true only on frames where that
 * touch is moving.
 */
using UnityEngine;

public class moveScript : MonoBehaviour
{
		public Vector2 position = Vector2.zero;
		public bool isMoved;
	
		void Start ()
		{
				isMoved = false;
		}
	
		void Update ()
		{
				if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Moved) {
								position = Input.GetTouch (0).deltaPosition;
								isMoved = true;
						} else {
								isMoved = false;
						}
				} else {
						isMoved = false;
				}
		}
}
