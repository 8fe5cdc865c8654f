/*
 * Drives the main menu: on start it loads saved data, guarantees at least 500 coins, shows
 * experience and coins and starts the music. Each frame it recomputes the selected level's cost,
 * reward range and experience, locks the start button when coins fall short, and syncs the train
 * button and sound icon. Button handlers change the selected level, toggle sound, or set
 * Global.gPlayingLevel and Global.gfTrainMode before loading the Train1 scene.
 */
using UnityEngine;

public class csMainMenu : MonoBehaviour {

    public GameObject goRate;

    public UILabel lblExp;
    public UILabel lblCoins;
    public UIButton btnStart;
    public UIButton btnTrain;
    public GameObject tBtnTrain;
    public UILabel lblNeededCoins;
    public UILabel lblNeeded;
    public UISprite spriteLevel;
    public UISprite spriteSound;
    public UILabel lblGetableCoins;
    public UILabel lblNewExp;

    public GameObject spriteLocked;

    public AudioSource SndMain;

    private string adstate = string.Empty;
    // Use this for initialization

    public int selectedLevel=1;



    void Awake()
    {
    }

    void Start ()
    {
        Global.LoadData();
        if (Global.UserData.Coin < 500)
        {
            // The top-up is saved at once so it persists even if the player leaves the menu.
            Global.UserData.Coin = 500;
            Global.SaveData();
        }

        lblExp.text = "X " + Global.UserData.Exp.ToString();
        lblCoins.text = "X " + Global.UserData.Coin.ToString();

        // Reset here; btnStartClick and btnTrainClick overwrite it with the chosen level.
        Global.gPlayingLevel = 1;

        if (!Global.fSoundOff)
        {
            SndMain.Play();
        }

        // The rate prompt shows until it is answered.
        goRate.SetActive(Global.UserData.Reserve1 <= 0);

        if (Global.UserData.NoAds <= 0)
        {
        }
    }
	
	// Update is called once per frame
	void Update () {

        Global.AdPassTime += Time.deltaTime;

        int NeededCoins = 0;
        if (selectedLevel == 0)
        {
            lblNeeded.text = string.Empty;
            lblNeededCoins.text = "FREE";
            lblGetableCoins.text = "X 0 ~ " + 500;
            NeededCoins = 0;
            lblNewExp.text = "0";
        }
        else
        {
            lblNeeded.text = "Needed";
            // Cost is level squared times 500 and the top reward is level squared times 1000 plus
            // level times 1000: level 3 costs 4500, pays up to 12000 and gives 9 experience.
            lblNeededCoins.text = (selectedLevel * selectedLevel*1000/2).ToString();
            NeededCoins = selectedLevel * selectedLevel*1000/2;
            lblGetableCoins.text = "X 0 ~ " + (selectedLevel * selectedLevel * 1000 + selectedLevel * 1000).ToString();
            lblNewExp.text = (selectedLevel * selectedLevel).ToString();
        }

        // Unlocks only when current coins cover the cost; no coins are spent here.
        if (NeededCoins <= Global.UserData.Coin)
        {
            spriteLocked.SetActive(false);
            btnStart.isEnabled = true;
        }
        else
        {
            spriteLocked.SetActive(true);
            btnStart.isEnabled = false;
        }
        
        for (int i = 0; i < 10; i++)
        {
            if (selectedLevel == 0)
            {
                if (tBtnTrain.activeSelf)
                {
                    tBtnTrain.SetActive(false);
                }
            }
            else
            {
                if (!tBtnTrain.activeSelf)
                {
                    tBtnTrain.SetActive(true);
                }
                // Training is offered once per level: the flag at index selectedLevel-1, set in
                // btnTrainClick, disables the button.
                btnTrain.isEnabled = !Global.UserData.fTrained[selectedLevel-1];
            }
         }

        if (Global.fSoundOff)
        {
            spriteSound.spriteName = "soundfxoff";
        }
        else
        {
            spriteSound.spriteName = "soundfxon";
        }
	}

    void btnSoundClick()
    {
        Global.fSoundOff = !Global.fSoundOff;
        if (Global.fSoundOff)
        {
            SndMain.Stop();
        }
        else
        {
            SndMain.Play();
        }
    }

    void btnTrainClick()
    {
        // The trained flag is saved before the scene changes so the button stays disabled on
        // return.
        Global.UserData.fTrained[selectedLevel - 1] = true;
        Global.SaveData();

        Global.gfTrainMode = true;
        Global.gPlayingLevel = selectedLevel;

        if (Global.UserData.NoAds <= 0)
        {

        }

        Application.LoadLevel("Train1");
    }

    void btnStartClick()
    {
        Global.gPlayingLevel = selectedLevel;
        if (Global.UserData.NoAds <= 0)
        {

        }
        // gfTrainMode is what csCrateManager checks to choose its crate layout.
        Global.gfTrainMode = false;
        Application.LoadLevel("Train1");
    }

    void btnExitClick()
    {
        Global.SaveData();
        Application.Quit();
    }

    void btnCheckClick()
    {
        Application.LoadLevel("RecoverOldData");
    }

    void btnGameCenterClick()
    {
        GLeaderboard.ShowAllLeaderboards();
    }

    void btnShopClick()
    {
        Application.LoadLevel("Shop");
    }

    void btnPrevClick()
    {
        // Prev and Next clamp the selection to 1 through LevelCount and show the matching LevelN
        // sprite.
        selectedLevel--;
        if (selectedLevel < 1)
        {
            selectedLevel = 1;
        }
        
            spriteLevel.spriteName = "Level" + selectedLevel.ToString();
    }

    void btnNextClick()
    {
        selectedLevel++;
        if (selectedLevel > ConstValue.LevelCount)
        {
            selectedLevel = ConstValue.LevelCount;
        }
        
            spriteLevel.spriteName = "Level" + selectedLevel.ToString();
    }

    void btnMoreGamesClick()
    {
        AdManager.showAd();
    }

    void OnGUI()
    {
    }

}
