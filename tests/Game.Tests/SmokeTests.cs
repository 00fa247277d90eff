using System.Collections;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class Probe : MonoBehaviour
	{
		public string log = "";
		void Awake () { log += "A"; }
		void OnEnable () { log += "E"; }
		void Start () { log += "S"; Invoke ("Later", 0.5f); StartCoroutine (Co ()); }
		void Update () { if (!log.Contains ("U")) log += "U"; }
		void Later () { log += "I"; }
		IEnumerator Co () { log += "c"; yield return new WaitForSeconds (0.2f); log += "C"; }
		void OnMouseUpAsButton () { log += "M"; }
		void OnTriggerEnter (Collider c) { log += "T"; }
		void Ping (int n) { log += "P" + n; }
	}

	public class SmokeTests : World
	{
		[Fact]
		public void LifeCycle ()
		{
			MainCamera ();
			Probe p = null;
			Scene (() => { p = Button ("b", Vector3.zero).AddComponent<Probe> (); });
			Engine.Step ();
			Assert.Equal ("AEScU", p.log);
			Engine.Run (0.6f);
			Assert.Equal ("AEScUCI", p.log);
			p.gameObject.SendMessage ("Ping", 3);
			Engine.Tap (p.gameObject);
			Assert.EndsWith ("P3M", p.log);
			var t = Button ("t", new Vector3 (5, 0, 0));
			t.GetComponent<Collider> ().isTrigger = true;
			t.transform.position = new Vector3 (0.5f, 0, 0);
			Engine.Step ();
			Assert.EndsWith ("T", p.log);
			Assert.Equal (165f, Quaternion.Euler (0, 165, 0).eulerAngles.y, 3);
			Assert.Equal (350f, Quaternion.Euler (0, -10, 0).eulerAngles.y, 3);
		}
	}
}
