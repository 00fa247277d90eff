/*
 * Sets up the drag singleton with this camera, a (2,2,0) offset and smooth movement at lerp speed
 * 30, registers the inspector's objects as draggable, and logs drag start, drag end and the
 * per-frame drag delta.
 */
using UnityEngine;
using PRIDALIN;

public class PRIDALINDrag2DTest : MonoBehaviour {

	public GameObject[] draggables;
	public Camera fromCamera;

	// Use this for initialization
	void Start () {
		PRIDALINDrag2DConfig config = PRIDALINDrag2DConfig.GetDefaultConfig ();
		config.camera = this.fromCamera;
		// The offset is added to the projected mouse point, so the dragged object sits 2 units
		// right and 2 up from the pointer.
		config.offset = Vector3.zero + new Vector3 (2.0f, 2.0f, 0);
		config.smoothLerp = true;
		config.lerpSpeed = 30;
		PRIDALINDrag2D.Instance.SetConfig (
			config
		);

		// Clearing first drops any objects other code registered before this Start ran.
		PRIDALINDrag2D.Instance.ClearDraggableList ();

		for (int i = 0; i < this.draggables.Length; ++i) {
			PRIDALINDrag2D.Instance.AddToDraggable (this.draggables [i]);
		}

	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable stops logging while the component is
	/// disabled.
	/// </summary>
	void OnEnable(){
		PRIDALINDrag2D.Instance.onDragStarted += OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded += OnDragEnded;
	}

	void OnDisable(){
		PRIDALINDrag2D.Instance.onDragStarted -= OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded -= OnDragEnded;
	}

	void OnDragStarted(GameObject o){
		Debug.Log ("DragStarted : " + o.name);
	}

	void OnDragEnded(GameObject o){
		Debug.Log ("DragEnded : " + o.name);
	}

	// Update is called once per frame
	void Update () {
		if (PRIDALINDrag2D.Instance.isDragging) {
			Debug.Log("PRIDALINDrag2D.Instance.dragDelta : " + PRIDALINDrag2D.Instance.dragDelta);
		}
	}
}
