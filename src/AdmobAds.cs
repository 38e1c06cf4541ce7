/*
 * Drives banner, interstitial and rewarded-video ads through the Google Mobile Ads plugin. `Start`
 * initialises the SDK, hooks the reward callback and loads one ad of each kind. The show and hide
 * methods assume those loads have already created the ad objects. Each shown interstitial or
 * rewarded video triggers a fresh request, so the next one can load in the background. A rewarded
 * view ends in `MenuController.Instance.LiberarCarroDpsDoAds`. A counter saved in PlayerPrefs
 * spaces interstitials out, even across sessions.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;

public class AdmobAds : MonoBehaviour
{
    // These ads use the Google Mobile Ads Unity Plugin.

    int numAds;
    /// <summary>
    /// Cached by `Instance`, which fills it on first use with `FindObjectOfType`; it stays null if
    /// no active `AdmobAds` exists in the scene.
    /// </summary>
    private static AdmobAds instance;
    private BannerView mBannerAd;
    public InterstitialAd mInterestitialAd;
    public RewardBasedVideoAd mRewardedAd;



    private string bannerID = "<ADMOB_BANNER_ID>";
    private string InterestitialID = "<ADMOB_INTERSTITIAL_ID>";
    private string rewardedID = "<ADMOB_REWARDED_ID>";

    string patrocinioID = "<ADMOB_SPONSOR_ID>";
    private string deviceID = "<ADMOB_APP_ID>";

    //Instanceando
    public static AdmobAds Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AdmobAds>();
            }
            return instance;
        }
    }
    private void Awake()
    {
        // Caps the frame rate at 60; several other scripts in the game set the same value in their
        // own `Awake`.
        Application.targetFrameRate = 60;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The interstitial throttle survives restarts because it is read from the "ads" key,
        // defaulting to 0, which means the next interstitial may show.
        numAds = PlayerPrefs.GetInt("ads", 0);
        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(deviceID);
        mRewardedAd = RewardBasedVideoAd.Instance;
        // The rewarded-video object is a shared singleton; subscribing here and leaving in
        // OnDestroy means every rewarded view unlocks the car once through MenuController.
        mRewardedAd.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        // `ShowBanner`, `HideBanner` and `DestroyBanner` dereference `mBannerAd`, so calling them
        // before this runs throws a NullReferenceException.
        RequestBanner();
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
    }
   
    //Banner
    public void RequestBanner()
    {
        mBannerAd = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        mBannerAd.LoadAd(request);
        
    }
    public void ShowBanner()
    {
        mBannerAd.Show();
    }
    public void HideBanner()
    {
        mBannerAd.Hide();
    }
    public void DestroyBanner()
    {
        mBannerAd.Destroy();
    }

    //Interestitial
    public void RequestInterstitial()
    {
        mInterestitialAd = new InterstitialAd(InterestitialID);

        AdRequest request = new AdRequest.Builder().Build();
        mInterestitialAd.LoadAd(request);
    }


    public void ShowInterestitial()
    {
        // Alternates calls: with the counter at 0 and an ad loaded, it shows, reloads and stores
        // 1; the next call only resets to 0 without showing. If no ad was loaded the counter stays
        // 0, so the following call tries again.
        if (numAds == 0)
        {
            if (mInterestitialAd.IsLoaded())
            {
                mInterestitialAd.Show();

                RequestInterstitial();

                numAds = 1;
                PlayerPrefs.SetInt("ads", numAds);
            }
            else
            {
                numAds = 0;
                PlayerPrefs.SetInt("ads", numAds);
            }

        }
        else
        {
            numAds = 0;
            PlayerPrefs.SetInt("ads", numAds);
        }
        
    }

    //Reward
    public void RequestRewardBasedVideo()
    {
        mRewardedAd = RewardBasedVideoAd.Instance;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.mRewardedAd.LoadAd(request, rewardedID);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        MenuController.Instance.LiberarCarroDpsDoAds();
    }

    public void ShowVideoRewarded()
    {
        // A new load is requested whether or not a video was shown, so a failed attempt still
        // queues a retry for the next call.
        if (mRewardedAd.IsLoaded())
        {
            mRewardedAd.Show();

            RequestRewardBasedVideo();
        }
        else
        {
            RequestRewardBasedVideo();

        }
    }

    IEnumerator ChamarBanner()
    {
        yield return new WaitForSeconds(2);
    }
}
