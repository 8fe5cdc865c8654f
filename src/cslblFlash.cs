using UnityEngine;

public class cslblFlash : MonoBehaviour {
    private UILabel lblThis;
    private float decreasestep = 0.01f;

	// Use this for initialization
	void Start () {
        lblThis = GetComponent<UILabel>();
        // The label starts hidden. Once alpha is raised it fades by 0.01 per frame, so from 1 it
        // takes about 100 frames.
        lblThis.alpha = 0;
	}

    // Update is called once per frame
    void Update ()
    {
        if (lblThis.alpha>0)
        {
            lblThis.alpha -= decreasestep;
        }
	}
}
