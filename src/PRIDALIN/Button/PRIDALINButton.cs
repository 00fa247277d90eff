/*
 * A pressable object that scales its transform while the mouse is held on it and calls a
 * configured action after EventDelay seconds. Unity's mouse callbacks start scale coroutines and,
 * depending on triggerOn, schedule FireEvent through Invoke either on press or on a completed
 * click. Every callback does nothing while InputX.enabled is false. wasDown and scaleFactor are
 * shared between the press and release coroutines, so a release animates back from whatever scale
 * the press reached.
 */
using UnityEngine;
using System.Collections;

namespace PRIDALIN.Button
{
	public class PRIDALINButton : MonoBehaviour 
	{
		/// <summary>
		/// Caches the transform and the starting scale; both coroutines scale relative to
		/// initialScale, so this must run before any press.
		/// </summary>
		public void Awake() {
			trans = transform;
			initialScale = trans.localScale;
		}

		#region actions
		public void OnMouseDown()
		{
			if (!InputX.enabled) return;

			wasDown = true;
			// Stopping coroutines here also ends a running release animation, so the two never
			// write localScale at the same time.
			StopAllCoroutines();
			StartCoroutine(MouseDown());

			if (triggerOn == TriggerOn.Down)
			{
				// Dropping a pending FireEvent means rapid presses fire once after the last press
				// rather than queueing several calls.
				CancelInvoke();
				Invoke("FireEvent", EventDelay);
			}
		}

		void OnMouseExit()
		{
			if (!InputX.enabled) return;

			// wasDown keeps an exit or release that had no press on this object from starting a
			// release animation.
			if (wasDown)
			{
				wasDown = false;
				StopAllCoroutines();
				StartCoroutine(MouseUp());
			}
		}

		public void OnMouseUp()
		{
			if (!InputX.enabled) return;

			if (wasDown)
			{
				wasDown = false;
				StopAllCoroutines();
				StartCoroutine(MouseUp());
			}
		}
	
		public void OnMouseUpAsButton()
		{
			if (!InputX.enabled) return;

			// In Down mode the event was already scheduled in OnMouseDown, so a click must not
			// schedule it a second time.
			if (triggerOn != TriggerOn.Click) return;
	
			CancelInvoke();
			Invoke("FireEvent", EventDelay);
		}

		#endregion

		public void FireEvent() 
		{
			// Callbacks are tried in a fixed priority: the parameterless action, then the int
			// action, then the string action. Only when none is set does it fall back to
			// SendMessage on reference with method, picking the argument by argType.
			if (action != null)
				action ();
			else if (intAction != null)
				intAction (actionIntArg);
			else if (stringAction != null)
				stringAction (actionStrArg);
			else if (argType == ARGTYPE.Integer)
				reference.SendMessage (method, actionIntArg);
			else
				reference.SendMessage (method, actionStrArg);
		}

		[HideInInspector]
		public int actionIntArg;
		[HideInInspector]
		public string actionStrArg = string.Empty;
		[HideInInspector]
		public string actionSourceName;

		[HideInInspector]
		public ARGTYPE argType;

		private System.Action<int> intAction;
		private System.Action<string> stringAction;
		private System.Action action;

		public void SetAction(System.Action a){
			action = a;
		}

		public void SetAction(System.Action<int> a){
			intAction = a;
		}

		public void SetAction(System.Action<string> a){
			stringAction = a;
		}


		public enum ARGTYPE
		{
			Integer,
			String,
		}

		public enum TriggerOn
		{
			Down,
			Click,
		}

		public GameObject EventObject;
	
		[HideInInspector]
		public Transform trans;
		[SerializeField] [HideInInspector]
		public MonoBehaviour reference;
		[HideInInspector]
		public string method;
		public TriggerOn triggerOn;
	
		[HideInInspector]
		public Vector3 initialScale;
		public float targetScale;
	
		public float EventDelay;
		bool wasDown;
		float scaleFactor;
	
		private IEnumerator MouseDown()
		{
			// The factor grows by targetScale*4 per second and is written before it is
			// incremented. With targetScale 1.2 at 60 fps it adds 0.08 per frame: the frames write
			// 1.0, 1.08 and 1.16, and the factor is left at 1.24. If targetScale is 1 or less the
			// loop never runs.
			for (scaleFactor = 1; scaleFactor < targetScale; )
			{
				trans.localScale = initialScale * scaleFactor;
				scaleFactor += Time.deltaTime * (targetScale * 4);
				yield return 0;
			}
		}

		private IEnumerator MouseUp()
		{
			for (; scaleFactor > 1; )
			{
				trans.localScale = initialScale * scaleFactor;
				scaleFactor -= Time.deltaTime * targetScale * 4;
				yield return 0;
			}
			// The loop can step below 1, so the scale is snapped back to exactly the cached value.
			trans.localScale = initialScale;
		}
	}

}
