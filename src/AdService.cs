using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class AdService : MonoBehaviour
{
    private const string ADMOB_BANNER_UID = "YOUR_ADMOB_BANNER_UNIT_ID";
    private const string ADMOB_INTERSTITIAL_UID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    private const string VUNGLE_ANDROID_ID = "YOUR_VUNGLE_ANDROID_APP_ID";
    private const string VUNGLE_IOS_ID = "YOUR_VUNGLE_IOS_APP_ID";
    private const string HEYZAP_ID = "YOUR_HEYZAP_PUBLISHER_ID";
    private const string APPLOVIN_ID = "YOUR_APPLOVIN_SDK_KEY";

    public static AdService Instance;
    public GameObject removeAd;
    
    public static int MAX_FREQUENCY_PER_INTERSTITIAL_AD = 3;
    public static int MAX_REGULAR_FREQUENCY_PER_INTERSTITIAL_AD = 6;
    public static int MAX_FREQUENCY_PER_INCENTIVIZE_AD = 6;
    public static int INTERSTITIAL_INTERVAL_COUNT;
    public static int INCENTIVIZE_INTERVAL_COUNT;
    private static bool isInitializedBannerAd;

    private static GameObject removeAdPanel;
    private static BannerView adMobBanner;
    private static InterstitialAd interstitial;    
    private static Heyzap.HZBannerShowOptions hzBanner;

    private static Dictionary<string, object> vungleOptions = new Dictionary<string, object>();

    private static bool hzBannerShow;
    

    void Awake()
    {
        removeAdPanel = removeAd;
        if(Instance == null)
        {
            Instance = this;
        }
    }

    public void Init()
    {
        InitSDK();
        InitBannerAds();
        InitInterstitialAds();
        InitVideoAds();
        RegisterEvents();
    }

    private void InitSDK()
    {
        #if UNITY_ANDROID
        AppLovin.SetSdkKey(APPLOVIN_ID);
        AppLovin.InitializeSdk();
        #endif
        Heyzap.HeyzapAds.Start(HEYZAP_ID, Heyzap.HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
    }

    private void InitBannerAds()
    {
        adMobBanner = new BannerView(ADMOB_BANNER_UID, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
        adMobBanner.AdFailedToLoad += AdMobBannerAdFailedToLoad;
        adMobBanner.LoadAd(new AdRequest.Builder().Build());
        adMobBanner.Hide();
        hzBanner = new Heyzap.HZBannerShowOptions();
        hzBanner.Position = "bottom";
        ShowBanner();
    }

    private void InitInterstitialAds()
    {
        Heyzap.HZInterstitialAd.Fetch();
        FetchAdMobInterstitialAd();
    }

    private void InitVideoAds()
    {
        #if UNITY_ANDROID
        AppLovin.LoadRewardedInterstitial();
        #endif
        Vungle.init(VUNGLE_ANDROID_ID, VUNGLE_IOS_ID);
    }

    private void RegisterEvents()
    {
        #if UNITY_ANDROID
        AppLovin.SetUnityAdListener(gameObject.name);
        #endif
        Vungle.onAdFinishedEvent += OnAdFinishedEvent;    
       
        Heyzap.HZInterstitialAd.adDisplayListener += OnAdFinishedEvent;
    }

    private void FetchAdMobInterstitialAd()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(ADMOB_INTERSTITIAL_UID);
        interstitial.LoadAd(new AdRequest.Builder().Build());   
        interstitial.AdClosed += OnInterstitialAdClosed;
        interstitial.AdFailedToLoad += OnAdFailedToLoad;        
    }

    public static bool IsVideoAvailable()
    {
#if UNITY_ANDROID
        if (AppLovin.IsIncentInterstitialReady())
        {           
            return true;
        }
#endif
        if (Vungle.isAdvertAvailable())
        {            
            return true;
        }        
        return false;
    }

    private void OnAdFinishedEvent(AdFinishedEventArgs args)
    {

        if (args.IsCompletedView)
        {
            VideoFinishedFully(true);
        }
        else
        {
            VideoFinishedFully(false);
        }
    }

    private void OnAdFinishedEvent(string state, string tag)
    {
        if (state.Equals("show"))
        {
            Heyzap.HZInterstitialAd.Fetch();
        }
        if (state.Equals("failed"))
        {
            Heyzap.HZInterstitialAd.Fetch();
        }

        if (state.Equals("incentivized_result_complete"))
        {
            VideoFinishedFully(true);
        }
        if (state.Equals("incentivized_result_incomplete"))
        {
            VideoFinishedFully(false);
        }
    }

    public static void InitInterstitialAd()
    {
        if (!IStore.CheckItem(PurchaseID.ItemID.removead.ToString()) && !interstitial.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }

    public static void ShowBanner()
    {
        if (!IStore.CheckItem(PurchaseID.ItemID.removead.ToString()))
        {
            if (hzBannerShow)
            {
                Heyzap.HZBannerAd.ShowWithOptions(hzBanner);
            }
            else
            {
                adMobBanner.Show();
            }
        }
        else
        {
            HideBanner();
        }
    }

    public static void ShowInterstitialAd()
    {
        #if UNITY_ANDROID
        if (!IStore.CheckItem(PurchaseID.ItemID.removead.ToString()))
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();
            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        #endif
    }

    public static void ShowVideoAd()
    {
        #if UNITY_ANDROID
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else
        #endif
        {
            try
            {
                vungleOptions.Clear();
                vungleOptions.Add("incentivized", true);
                vungleOptions.Add("orientation", true);
                vungleOptions.Add("large", true);
                vungleOptions.Add("alertTitle", "Careful!");
                vungleOptions.Add("alertText", "If the video isn't completed you won't get your reward! Are you sure you want to close early?");
            }
            catch
            {
                Debug.Log("error");
            }
            Vungle.playAdWithOptions(vungleOptions);
        }

    }

    public static void HideBanner()
    {
        adMobBanner.Hide();
        Heyzap.HZBannerAd.Hide();
    }

    public static void CheckToShowInterstitialAd()
    {
        INTERSTITIAL_INTERVAL_COUNT++;
        if (INTERSTITIAL_INTERVAL_COUNT >= MAX_FREQUENCY_PER_INTERSTITIAL_AD)
        {
            Debug.Log("Interstital");
            MAX_FREQUENCY_PER_INTERSTITIAL_AD = MAX_REGULAR_FREQUENCY_PER_INTERSTITIAL_AD;
            INTERSTITIAL_INTERVAL_COUNT = 0;
            ShowInterstitialAd();
        }
    }

    public static void RemoveAds()
    {
        HideBanner();
        removeAdPanel.SetActive(false);
    }

    void VideoFinishedFully(bool isFinished)
    {
        if (isFinished)
        {
            Singleton<Manage>.Instance.DoRevive();
        }
        else
        {
            Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.video_stopped_by_user)));
        }
    }

    private void AdMobBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        hzBannerShow = true;
    }

    private void OnInterstitialAdClosed(object sender, EventArgs args)
    {
        FetchAdMobInterstitialAd();
    }

    private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        FetchAdMobInterstitialAd();
    }

    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVED"))
        {
            VideoFinishedFully(true);
        }
        else if (ev.Contains("REWARDREJECTED"))
        {
            VideoFinishedFully(false);
        }
        else if (ev.Contains("USERCLOSEDEARLY "))
        {
            VideoFinishedFully(false);
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
        if (ev.Contains("USERCLOSEDEARLY"))
        {
            VideoFinishedFully(false);
        }
    }
}
