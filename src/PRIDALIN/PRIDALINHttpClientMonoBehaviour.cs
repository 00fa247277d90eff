/*
 * Runs WWW requests on a lazily created, persistent host object and reports each result through
 * one callback: the text with a null error on success, or a null text with the error string.
 */
using UnityEngine;
using System.Collections;

namespace PRIDALIN {

	public class PRIDALINHttpClientMonoBehaviour : MonoBehaviour {

		private static PRIDALINHttpClientMonoBehaviour instance = null;

		public static PRIDALINHttpClientMonoBehaviour Instance {
			get { 
				// The host is parented under the shared PRIDALIN parent and kept across scene
				// loads.
				if (instance == null) {
					GameObject clientObject = new GameObject ("PRIDALINHttpClientMonoBehaviour");
					instance = clientObject.AddComponent<PRIDALINHttpClientMonoBehaviour> ();
					PRIDALINHandling.MakeChildOfPRIDALIN (clientObject.transform);
					DontDestroyOnLoad (clientObject);
				}
				return instance;
			}
		}

		public delegate void OnWWWDone(string text, string error);

		public void Send(WWW www, OnWWWDone onWWWDone) {
			StartCoroutine (
				ActualSend (www, onWWWDone)
			);
		}

		IEnumerator ActualSend(WWW www, OnWWWDone onWWWDone) {
			yield return www;
			// Success is judged only by error being null.
			if (www.error == null) {
				onWWWDone (www.text, null);
			}  else {
				onWWWDone (null, www.error);
			}
		}




	}

}
