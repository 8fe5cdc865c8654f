/*
 * Starts and ticks a game level: Start resets the per-level state in Global, hands the scene's
 * particle systems, sound objects and base building to Global for shared use, and positions the
 * rock for the level. Update advances the ad timers each frame and calls Global.OnTimer only while
 * the game is not paused.
 */
using UnityEngine;


public class csTimer : MonoBehaviour 
{
    public GameObject goPauseUI;
    public ParticleSystem partCrateSuccess;
    public ParticleSystem partCrateBroken;
    public ParticleSystem partCoinUp;
    public ParticleSystem partCoinDown;
    public ParticleSystem partBuildBroken;
    public GameObject baseBuilding;
    public GameObject SndBroken;
    public GameObject SndSuccess;
    public GameObject SndComplete;
    public Transform tRock;


        // Use this for initialization
        void Start ()
        {
            // Data is reloaded so Global.UserData reflects what was last saved before this level.
            Global.LoadData();

            Global.fCraneDestroyed = false;
            Global.fBuildingDestroyed = false;

            Global.partCrateSuccess = partCrateSuccess;
            Global.partCrateBroken = partCrateBroken;
            Global.partCoinUp = partCoinUp;
            Global.partCoinDown = partCoinDown;
            Global.partBuildBroken = partBuildBroken;

            Global.GameState = ConstValue.gsPlaying;

            Global.gGetCoins = 0;
            Global.gGetExps = 0;
            Global.gLostCoins = 0;
            Global.gBonusCoins = 0;

            Global.LevelTime = 0;
            Global.gBaseBuilding = baseBuilding;

            Global.waitingActiveGameObject = null;
            Global.activeTime = 0;

            Global.fCrateAttatched = false;
            Global.tAttatchedCrate = null;

            Global.gSndComplete = SndComplete;
            Global.gSndBroken = SndBroken;
            Global.gSndSuccess = SndSuccess;

            Global.gGamePaused = false;
            goPauseUI.SetActive(false);


            // The rock rises with the level: level 4 gives -(10-4)*1.5 = -9, level 10 gives 0.
            float newY = -(10 - Global.gPlayingLevel)*1.5f;
            tRock.position = new Vector3(tRock.position.x, newY, tRock.position.z);

            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Level" + Global.gPlayingLevel.ToString());
            }

            if (Global.UserData.NoAds <= 0)
            {
            }
        }

        private float admobingtime = 0;
        private float bannertime = 0;
        private float MaxTime = 300.0f;
        private float maxbannertime = 10.0f;
        // Update is called once per frame
        void Update ()
        {
            // Ad time keeps counting during pause because it is added before the pause check.
            Global.AdPassTime += Time.deltaTime;

            admobingtime += Time.deltaTime;
            // admobingtime resets to zero once it passes 300 seconds.
            if (admobingtime > MaxTime)
            {
                admobingtime = 0;
            }

            
            // Returning here skips Global.OnTimer, so level logic halts while paused.
            if (Global.gGamePaused)
            {
                return;
            }

            Global.OnTimer();
        }

        public void OnGUI()
        {    
        }
}
