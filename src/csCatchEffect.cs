using UnityEngine;

/// <summary>
/// Fades a label and its sprite after a catch until SetLive shows them again.
/// </summary>
public class csCatchEffect : MonoBehaviour {
	public UILabel lbl;
	public UISprite sprit;
	public float step = 0.01f;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.GameState == ConstValue.gsFinished) {
			return;
		}
		if(lbl.alpha > 0) {
			// Fades by a fixed 0.01 each frame, so a full fade lasts 100 frames and depends on
			// frame rate; the step field is not used here.
			lbl.alpha -= 0.01f;
			sprit.alpha -= 0.01f;
		}
	}
	public void SetLive() {
		lbl.alpha = 1.0f;
		sprit.alpha = 1.0f;
	}
}
