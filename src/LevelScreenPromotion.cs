using UnityEngine;

public class LevelScreenPromotion : MonoBehaviour {
	public Renderer MoreButtonRenderer;
	// Use this for initialization
	void Start () {
		MoreButtonManager.instance.SetMoreButton (MoreButtonRenderer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
