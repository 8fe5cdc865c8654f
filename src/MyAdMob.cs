/*
 * Holds static ad-state flags and static ad entry points; every method here has an empty body, so
 * calls to them do nothing.
 */
using UnityEngine;

public class MyAdMob : MonoBehaviour
{
    /// <summary>
    /// All flags are static, so their values are shared by every instance and persist across scene
    /// loads.
    /// </summary>
    public static bool fInterstitialType = true;

    public static bool fInited = false;
    public static bool fProcessing = false;

    public static bool fBannerCreated = false;
    // Use this for initialization
    void Start()
    {
    }

    public static void InterstitialRecievedSuccess()
    {
    }

    public static void InterstitialFailedToReceivAdEvent(string error)
    {
    }

    public static void Init()
    {
    }

    public static void ShowBanner()
    {
    }

    public static void CreateBannerTop()
    {
    }

    public static void DestroyBanner()
    {
    }

    public static void DisplayInterstital()
    {
    }

    public static void ShowInterstital()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }
}
