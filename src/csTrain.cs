/*
 * Shows the coin cost of each of the three crate kinds on the training screen and moves on to the
 * GameLevel scene when the ready button is pressed.
 */
using UnityEngine;


public class csTrain : MonoBehaviour {

    public UILabel lblCrateCost1;
    public UILabel lblCrateCost2;
    public UILabel lblCrateCost3;

	// Use this for initialization
	void Start () {
        lblCrateCost1.text="X " + ConstValue.GetCrateCoin("CRATE1").ToString();
        lblCrateCost2.text="X " + ConstValue.GetCrateCoin("CRATE2").ToString();
        lblCrateCost3.text="X " + ConstValue.GetCrateCoin("CRATE3").ToString();
    }

	// Update is called once per frame
	void Update () {
	}

    void btnReadyClick()
    {
        Application.LoadLevel("GameLevel");
    }

    void btnGoClick()
    {
    }
}
