using UnityEngine;
using System.Collections;

namespace PRIDALIN {

	public class PRIDALINHttpClientMonoBehaviour : MonoBehaviour {

		private static PRIDALINHttpClientMonoBehaviour instance = null;

		public static PRIDALINHttpClientMonoBehaviour Instance {
			get { 
				if (instance == null) {
					GameObject new_go = new GameObject ("PRIDALINHttpClientMonoBehaviour");
					instance = new_go.AddComponent<PRIDALINHttpClientMonoBehaviour> ();
					PRIDALINHandling.MakeChildOfPRIDALIN (new_go.transform);
					DontDestroyOnLoad (new_go);
				}
				return instance;
			}
		}

		public delegate void OnWWWDone(string success, string error);

		public void Send(WWW www, OnWWWDone onWWWDone) {
			StartCoroutine (
				ActualSend (www, onWWWDone)
			);
		}

		IEnumerator ActualSend(WWW www, OnWWWDone onWWWDone) {
			yield return www;
			if (www.error == null) {
				onWWWDone (www.text, null);
			}  else {
				onWWWDone (null, www.error);
			}
		}




	}

}
