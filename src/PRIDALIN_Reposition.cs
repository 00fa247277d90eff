/*
 * On start, moves this object sideways relative to centerOfViewTransform in proportion to the
 * screen aspect against a 4:3 reference (3:4 in portrait). It also shrinks the object when the
 * camera is narrower than that reference.
 */
using UnityEngine;

public class PRIDALIN_Reposition : MonoBehaviour
{
		private Transform _transform;
		private float screen_width;
		private float screen_height;
	
		private float Reference_Aspect = 1.33333f;
	
		private Vector3 pos;
	
		public Transform centerOfViewTransform;
	
		void Start ()
		{
		
				if (Screen.height > Screen.width) {
						Reference_Aspect = .75f;
				}
				
				_transform = transform;
				screen_width = Screen.width;
				screen_height = Screen.height;
				
				pos = centerOfViewTransform.InverseTransformPoint (_transform.position);
				float screenAspect = screen_width / screen_height;
				
				// Example: a 16:9 landscape screen gives 1.778 / 1.333 ≈ 1.33, so a local x of 3
				// becomes 4.
				pos.x = screenAspect * ((pos.x) / (Reference_Aspect));
				_transform.position = centerOfViewTransform.TransformPoint (pos);
				
				float cameraAspect = Camera.main.aspect;
		
				if (cameraAspect < Reference_Aspect) {
						float ScaleFactor = cameraAspect / Reference_Aspect;
						transform.localScale = transform.localScale * ScaleFactor;
				}
		}
}
