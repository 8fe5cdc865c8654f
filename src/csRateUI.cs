/*
 * Answers the rate prompt: rating or declining sets Reserve1 to 1 and saves, which keeps
 * csMainMenu from showing the prompt again, while the later button only hides it until the menu
 * next starts.
 */
using UnityEngine;

public class csRateUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void btnRateGoClick()
    {
        Global.UserData.Reserve1 = 1;
        Global.SaveData();
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        this.gameObject.SetActive(false);
    }

    void btnDontClick()
    {
        Global.UserData.Reserve1 = 1;
        Global.SaveData();
        this.gameObject.SetActive(false);
    }

    void btnLateClick()
    {
        this.gameObject.SetActive(false);
    }
}
