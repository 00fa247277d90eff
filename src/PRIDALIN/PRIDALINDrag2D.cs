using UnityEngine;
using PRIDALIN;
using System.Collections.Generic;

namespace PRIDALIN {
	public struct PRIDALINDrag2DConfig {
		public Camera camera;
		public Vector3 offset;
		public bool smoothLerp;
		public float lerpSpeed;

		public static PRIDALINDrag2DConfig GetDefaultConfig() {
			return new PRIDALINDrag2DConfig {
				camera = Camera.main, //Assign main camera
				offset = Vector3.zero, //Offset will result from starting point
				smoothLerp = true, //Smooth lerp by default
				lerpSpeed = 20 //default lerp speed is 20
			};
		}

	}

	public class PRIDALINDrag2D : PRIDALINSingleton<PRIDALINDrag2D> {
		public delegate void OnDragStarted(GameObject o);
		public delegate void OnDragEnded(GameObject o);

		public OnDragStarted onDragStarted;
		public OnDragEnded onDragEnded;

		PRIDALINDrag2DConfig m_pridalinDragConfig;

		Vector3 m_LastPosition;
		Vector3 m_dragDirection = Vector3.zero;
		private float m_dragDelta = 0;

		GameObject currObjectDraged;
		Transform currTransformDraged;

		private float m_initialDistance;
		private bool m_isDragging = false;

		private Vector3 m_TargetPoint;

		List<GameObject> listOfDraggable = new List<GameObject>();

		private void Start() {
			PRIDALINHandling.MakeChildOfPRIDALIN (this.transform);
		}

		/// <summary>
		/// Gets the drag config of this instance.
		/// Returns this.m_pridalinDragConfig
		/// </summary>
		/// <value>The drag config.</value>
		public PRIDALINDrag2DConfig dragConfig {
			get { 
				return this.m_pridalinDragConfig;
			}
		}

		/// <summary>
		/// Set PRIDALIN to custom drag confing
		/// </summary>
		/// <param name="config">Config.</param>
		public void SetConfig(PRIDALINDrag2DConfig config) {
			this.m_pridalinDragConfig = config;
		}

		/// <summary>
		/// Shortcut to List clear.
		/// </summary>
		public void ClearDraggableList() {
			this.listOfDraggable.Clear ();
		}

		/// <summary>
		/// Removed a gameobject from the draggable list.
		/// </summary>
		/// <param name="o">The GameObject.</param>
		public void RemoveFromDraggables(GameObject o) {
			if (this.listOfDraggable.Contains (o)) {
				this.listOfDraggable.Remove (o);
			}
		}


		/// <summary>
		/// Adds to draggable a specified GameObject.
		/// </summary>
		/// <param name="o">The GameObject.</param>
		public void AddToDraggable(GameObject o) {
			if (this.listOfDraggable.Contains (o)) {
				return;
			}

			this.listOfDraggable.Add (o);
		}


		/// <summary>
		/// Sets as currently dragged.
		/// </summary>
		/// <param name="o">The GameObject.</param>
		/// <param name="addtoDraggableListIfnotAdded">If set to <c>true</c> add to draggable list if not added.</param>
		public void SetAsCurrentlyDragged(GameObject o, bool addtoDraggableListIfnotAdded) {

			if (addtoDraggableListIfnotAdded) {
				AddToDraggable (o);
			}

			this.currObjectDraged = o;
			this.currTransformDraged = this.currObjectDraged.transform;
			this.m_initialDistance = Mathf.Abs (currTransformDraged.position.z - this.m_pridalinDragConfig.camera.transform.position.z);
			this.m_isDragging = true;
			this.m_LastPosition = this.currTransformDraged.position;

			if (onDragStarted != null) {
				onDragStarted.Invoke (currObjectDraged);
			}
		}

		/// <summary>
		/// Forces the remove dragged object.
		/// </summary>
		public void ForceRemoveDragged() {
			if (this.currObjectDraged && this.m_isDragging == true) {
				this.m_isDragging = false;
				this.m_dragDelta = 0;
				this.m_dragDirection = Vector3.zero;
				if (onDragEnded != null) {
					onDragEnded.Invoke (currObjectDraged);
				}
			}
		}

		/// <summary>
		/// Gets the drag direction.
		/// </summary>
		/// <value>The drag direction.</value>
		public Vector3 dragDirection {
			get { 
				return this.m_dragDirection;
			}
		}

		/// <summary>
		/// Gets the drag delta.
		/// Updated based on distance traveled.
		/// </summary>
		/// <value>The drag delta.</value>
		public float dragDelta {
			get { 
				return this.m_dragDelta;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="PRIDALIN.PRIDALINDrag2D"/> is dragging.
		/// </summary>
		/// <value><c>true</c> if is dragging; otherwise, <c>false</c>.</value>
		public bool isDragging {
			get {
				return this.m_isDragging;
			}
		}

		/// <summary>
		/// Update this instance.
		/// INTERNAL.
		/// </summary>
		public void Update() {

			//Handle left mouse buttom up action.
			if (InputX.GetMouseButtonUp (0)) {
				
				if (this.currObjectDraged && this.m_isDragging == true) {
					this.m_isDragging = false;
					this.m_dragDelta = 0;
					this.m_dragDirection = Vector3.zero;
					if (onDragEnded != null) {
						onDragEnded.Invoke (currObjectDraged);
					}

				}

			} else {
				
				//Handle left mouse button down action.
				if (InputX.GetMouseButtonDown (0)) {
					if (this.m_pridalinDragConfig.camera) {
						RaycastHit hit;
						if (Physics.Raycast (this.m_pridalinDragConfig.camera.ScreenPointToRay (InputX.mousePosition), out hit, 1000)) {
							this.currObjectDraged = (hit.collider).gameObject;
							if (this.listOfDraggable.Contains (currObjectDraged)) {
								this.currTransformDraged = this.currObjectDraged.transform;
								this.m_initialDistance = Mathf.Abs (currTransformDraged.position.z - this.m_pridalinDragConfig.camera.transform.position.z);
								this.m_isDragging = true;
								this.m_LastPosition = this.currTransformDraged.position;
								if (onDragStarted != null) {
									onDragStarted.Invoke (currObjectDraged);
								}

							}
						}
					}
				}

				//Handle the mouse button is isDragging
				if (this.m_isDragging) {
					Vector3 mousePoint = this.m_pridalinDragConfig.camera.ScreenPointToRay (InputX.mousePosition).GetPoint (this.m_initialDistance);
					Vector3 deltaDistance = mousePoint - this.m_LastPosition;
					this.m_dragDirection = deltaDistance.normalized;
					this.m_dragDelta = Mathf.Abs (deltaDistance.x) 
						+ Mathf.Abs (deltaDistance.y) 
						+ Mathf.Abs (deltaDistance.z);
					this.m_LastPosition = mousePoint;
					mousePoint += this.m_pridalinDragConfig.offset;
					if (this.m_pridalinDragConfig.smoothLerp == false) { //if is not smoothlerping
						this.currTransformDraged.position = mousePoint;	//Set the position first
					} else {
						this.m_TargetPoint = mousePoint; //else set the new target point.
					}
				}
			}
		}


		/// <summary>
		/// LerpUpdate function.
		/// Internal;
		/// </summary>
		void LateUpdate() {
			if (this.m_isDragging == true) {
				if (this.m_pridalinDragConfig.smoothLerp) {
					this.currTransformDraged.position = Vector3.Lerp (
						this.currTransformDraged.position, 
						this.m_TargetPoint, 
						Time.deltaTime * this.m_pridalinDragConfig.lerpSpeed);
				}
			}


		}
	}
}
