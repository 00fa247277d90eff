/*
 * Wraps UnityEngine.Input so that keys, mouse and touches read as inactive while enabled is false,
 * and adds a simulation mode where mouse state comes from three five-slot bool arrays filled by
 * the Simulate calls. The first use of Instance or of those arrays creates hidden, persistent
 * objects: the host component, a cube pointer and an orthographic camera that draws the pointer.
 * The Simulate calls start coroutines on that host that clear the down and up flags a frame later,
 * so the flags read as one-shot events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PRIDALIN {

	public static class InputXExtended {

		/// <summary>
		/// Multiplies pixel coordinates by ScreenX's inverse sizes; with 1920x1080 values,
		/// (960,540) becomes (0.5,0.5). FromScreenNormalized multiplies by the sizes to map back.
		/// </summary>
		public static Vector2 ScreenNormalized(this Vector2 pos) {
			pos.x *= ScreenX.inverseScreenWidth;
			pos.y *= ScreenX.inverseScreenHeight;
			return pos;
		}

		public static Vector2 FromScreenNormalized(this Vector2 pos) {
			pos.x *= ScreenX.screenWidth;
			pos.y *= ScreenX.screenHeight;
			return pos;
		}

	}


	public class InputX : MonoBehaviour {


		private static InputX instance;

		static Camera pointerCamera;
		static Transform MousePointer;
		static GameObject MousePointerObj;

		public static bool enabled = true;

		public static InputX Instance {
			get {
				// The pointer cube loses its collider so physics raycasts pass through it. It gets
				// an Unlit/Transparent material whose texture SetMousePointerTexture2D swaps, and
				// it is parked at y -10000 until it is plotted. Its camera sits far from the scene
				// and clears only depth at depth 99, so it draws the pointer over cameras of lower
				// depth.
				if (instance == null) {
					GameObject inputXObject = new GameObject ("InputX");
					inputXObject.hideFlags = HideFlags.HideInHierarchy;
					DontDestroyOnLoad (inputXObject);
					instance = inputXObject.AddComponent<InputX> ();
					GameObject pointerObject = GameObject.CreatePrimitive (PrimitiveType.Cube);
					MousePointerObj = pointerObject;
					MousePointerObj.hideFlags = HideFlags.HideInHierarchy;
					MousePointer = pointerObject.transform;
					Destroy (pointerObject.GetComponent<Collider> ());
					DontDestroyOnLoad (pointerObject);
					Material pointerMaterial = new Material (Shader.Find ("Unlit/Transparent"));
					pointerObject.GetComponent<Renderer> ().sharedMaterial = pointerMaterial;
					MousePointer.position = new Vector3 (0, -10000, 10);

					GameObject pointerCameraObject = new GameObject ("pointerCamera");
					pointerCameraObject.hideFlags = HideFlags.HideInHierarchy;
					DontDestroyOnLoad (pointerCameraObject);
					pointerCameraObject.transform.position = new Vector3 (-10000, 100000, -10000);
					pointerCamera = pointerCameraObject.AddComponent<Camera> ();
					pointerCamera.farClipPlane = 50;
					pointerCamera.depth = 99;
					pointerCamera.clearFlags = CameraClearFlags.Depth;
					pointerCamera.orthographic = true;
					// instance is already assigned above, so the Instance read inside InitSelf
					// does not recurse into this block.
					InitSelf ();
				}
				return instance;
			}
		}

		/// <summary>
		/// The screen position becomes a point on the camera's near side, and z+20 moves it forward
		/// along the unrotated camera's +z, inside its 50-unit far clip. pointerCamera exists only
		/// after Instance has run.
		/// </summary>
		static void PlotPointer(Vector2 mousePos) {
			Vector3 mPos = pointerCamera.ScreenToWorldPoint (mousePos);
			mPos.z += 20;
			MousePointer.position = mPos;
		}

		static Texture2D textureOfPointer;

		public static Texture2D TextureOfPointer {
			get { 
				return textureOfPointer;
			}
		}

		public static void SetMousePointerTexture2D(Texture2D tex) {
			textureOfPointer = tex;
			// Needs the pointer created first, which happens on the first Instance access.
			MousePointer.GetComponent<Renderer> ().sharedMaterial.mainTexture = textureOfPointer;
		}

		public void Init() {

		}

		IEnumerator LoopUpdate() {
			while (true) {
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();

				for (int i = 0; i < isMouseDown.Length; ++i) {
					if (isMouseDown[i] == true) {
						_isMouseDown[i] = false;
					}
				}

				for (int i = 0; i < isMouseUp.Length; ++i) {
					if (isMouseUp[i] == true) {
						_isMouseUp[i] = false;
						_isMouse[i] = false;
					}
				}


			}

		}
		/// <summary>
		/// The first wait resumes at the end of the frame that set the flag, and the second at the
		/// end of the next frame. Readers therefore see true for the rest of that frame and all of
		/// the next.
		/// </summary>
		IEnumerator ConsumeMouseDown(int index) {
			yield return new WaitForEndOfFrame ();
			yield return new WaitForEndOfFrame ();
			_isMouseDown[index] = false;
		}

		public void CallConsumeMouseDown(int index) {
			StartCoroutine (ConsumeMouseDown (index));
		}

		IEnumerator ConsumeMouseUp(int index) {
			yield return new WaitForEndOfFrame ();
			yield return new WaitForEndOfFrame ();
			// Clearing the held flag together with up ends the press, so GetMouseButton turns
			// false with the up event.
			_isMouseUp[index] = false;
			_isMouse[index] = false;
		}


		public void CallConsumeMouseUp(int index) {
			StartCoroutine (ConsumeMouseUp (index));
		}

		/// <summary>
		/// Allocates five slots per array, so valid indices are 0 to 4. Calling it again replaces
		/// the arrays and drops any flags that are set.
		/// </summary>
		public static void InitSelf() {
			Instance.Init ();
			int mouseCount = 5;
			_isMouseUp =new bool[mouseCount];
			_isMouseDown =new bool[mouseCount];
			_isMouse =new bool[mouseCount];
		}

		static bool[] _isMouseUp;
		public static bool[] isMouseUp {
			get { 
				// Reading any of these properties allocates the arrays and creates the hidden
				// objects; the Simulate methods rely on this before writing the backing fields.
				if (_isMouseUp == null) {
					InitSelf ();
				}
				return _isMouseUp;
			}
		}

		static bool[] _isMouseDown;
		public static bool[] isMouseDown {
			get { 
				if (_isMouseDown == null) {
					InitSelf ();
				}
				return _isMouseDown;
			}
		}
		static bool[] _isMouse;
		public static bool[] isMouse {
			get { 
				if (_isMouse == null) {
					InitSelf ();
				}
				return _isMouse;
			}
		}
		public static bool simulationEnabled = false;

		static Vector2 lastMousePosition;

		/// <summary>
		/// In simulation the last simulated position is returned. Otherwise Input.mousePosition is
		/// narrowed to Vector2, dropping z.
		/// </summary>
		public static Vector2 mousePosition {
			get {
				if (simulationEnabled) {
					return lastMousePosition;
				}
				return Input.mousePosition;
			}
		}

		/// <summary>
		/// Determines whether the specified key is being released (Read Only).
		/// </summary>
		public static bool GetKeyUp(KeyCode keyCode) {
			if (!enabled) {
				return false;
			}
			return Input.GetKeyUp (keyCode);
		}

		/// <summary>
		/// Determines whether the specified key is being pressed (Read Only).
		/// </summary>
		public static bool GetKeyDown(KeyCode keyCode) {
			if (!enabled) {
				return false;
			}
			return Input.GetKeyDown (keyCode);
		}

		/// <summary>
		/// Determines whether the specified key is being pressed.
		/// </summary>
		public static bool GetKey(KeyCode keyCode) {
			if (!enabled) {
				return false;
			}
			return Input.GetKey (keyCode);
		}

		/// <summary>
		/// Determines whether the specified key is being released (Read Only).
		/// </summary>
		public static bool GetKeyUp(string key) {
			if (!enabled) {
				return false;
			}
			return Input.GetKeyUp (key);
		}

		/// <summary>
		/// Determines whether the specified key is being pressed (Read Only).
		/// </summary>
		public static bool GetKeyDown(string key) {
			if (!enabled) {
				return false;
			}
			return Input.GetKeyDown (key);
		}

		/// <summary>
		/// Determines whether the specified key is being pressed.
		/// </summary>
		public static bool GetKey(string key) {
			if (!enabled) {
				return false;
			}
			return Input.GetKey (key);
		}

		/// <summary>
		/// Reading isMouse first ensures InitSelf has created MousePointerObj before it is used.
		/// </summary>
		public static void SimulateGetMouseButton(int index, Vector2 mousePosition) {
			isMouse[index] = true;
			if (!MousePointerObj.activeInHierarchy)
				MousePointerObj.SetActive (true);
			PlotPointer (mousePosition);
			lastMousePosition = mousePosition;
		}

		public static void SimulateGetMouseButtonDown(int index, Vector2 mousePosition) {
			// A repeated press inside the two-frame consume window is ignored, so calling this
			// every frame yields one down event per window.
			if (!isMouseDown [index]) {
				_isMouseDown [index] = true;
				_isMouse[index] = true;
				Instance.CallConsumeMouseDown (index);
				if (!MousePointerObj.activeInHierarchy)
					MousePointerObj.SetActive (true);
				PlotPointer (mousePosition);
				lastMousePosition = mousePosition;
			}
		}

		public static void SimulateGetMouseButtonUp(int index, Vector2 mousePosition) {
			// Up fires only while the button is held and no up event is still pending. The pointer
			// is hidden but still moved to the release position.
			if (isMouse [index] && (!isMouseUp [index])) {
				_isMouseUp [index] = true;
				Instance.CallConsumeMouseUp (index);
				lastMousePosition = mousePosition;
				if (MousePointerObj.activeInHierarchy)
					MousePointerObj.SetActive (false);
				PlotPointer (mousePosition);
			}
		}

		/// <summary>
		/// Returns whether the given mouse button is held down.
		/// </summary>
		/// <param name="index">Mouse index.</param>
		public static bool GetMouseButton(int index) {
			// Simulation is checked before enabled, so simulated state is returned even while
			// input is disabled.
			if (simulationEnabled)
				return isMouse [index];
			if (!enabled) {
				return false;
			}
			return Input.GetMouseButton (index);
		}

		/// <summary>
		/// Returns true during the frame the user releases the given mouse button.
		/// </summary>
		/// <param name="index">Mouse index.</param>
		public static bool GetMouseButtonUp(int index) {
			if (simulationEnabled)
				return isMouseUp [index];
			if (!enabled) {
				return false;
			}
			return Input.GetMouseButtonUp (index);
		}

		/// <summary>
		/// Returns true during the frame the user pressed the given mouse button.
		/// </summary>
		/// <param name="index">Mouse index.</param>
		public static bool GetMouseButtonDown(int index) {
			if (simulationEnabled)
				return isMouseDown [index];
			if (!enabled) {
				return false;
			}
			return Input.GetMouseButtonDown (index);
		}

		/// <summary>
		/// Number of touches currently on the screen.
		/// </summary>
		public static int touchCount {
			get {
				if (!enabled) {
					return 0;
				}
				return Input.touchCount;
			}
		}

		/// <summary>
		/// Object containing the data for the touches currently on the screen.
		/// </summary>
		public static Touch[] touches {
			get {
				if (!enabled) {
					// Returns null rather than an empty array when disabled, so callers must check
					// for null.
					return null;
				}
				return Input.touches;
			}
		}

	}
}
