/*
 * Loads and shows Google Mobile Ads interstitials and rewarded videos, and turns a rewarded view
 * into coins or a retry. Start initializes the SDK and requests one ad of each kind, and closing
 * either ad requests a fresh one. Other code sets the static flags ganharMoedasvideo or
 * ressucitar. Update then calls ShowVideo every frame until the video plays. The reward handler
 * saves 100 extra coins or calls Botoes.TentarNovamente, and the close handler clears both flags
 * and copies the saved coin total into the menu text. ShowInterstitial is static and shows an ad
 * only on every fifth call or later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;

public class AdMob : MonoBehaviour {

    public GameObject aviao;
    public GameObject ganharMoedas;
    public Text coinsTextoMenu;
    public static bool ganharMoedasvideo;
    public static bool ressucitar = false;

    private static InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    public static bool rewardDisponivel;
    public static bool interstitialDisponivel;

    /// <summary>
    /// Counts ShowInterstitial calls since the last interstitial was shown; being static, it keeps
    /// counting across AdMob instances.
    /// </summary>
    private static int interstitialInterval;



    // Use this for initialization
    void Start () {
        aviao = GameObject.FindWithTag("Aviao");
        
        string appId = "ca-app-pub-0000000000000000~0000000000";
        
        MobileAds.Initialize(appId);
        this.RequestInterstitial();


        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        this.RequestRewardVideo();


    }



    private void RequestInterstitial() {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        // The interstitial closed or left by the last scene is destroyed before a new one is built.
        interstitial?.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdClosed += HandleOnAdClosed;
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }


    private void RequestRewardVideo() {
        // Removing before adding keeps exactly one subscription per handler on the shared
        // instance, because this method runs again after every close.
        this.rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

        this.rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        string adUnitId = "ca-app-pub-0000000000000000/1111111111";
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }




    public static void ShowInterstitial()
    {
        interstitialInterval++;

        // For example, calls one to four only count up and the fifth shows the ad and resets to
        // zero; if the ad is not loaded by then, the next call that finds it loaded shows it.
        if(interstitial.IsLoaded() && interstitialInterval >= 5)
        {
            interstitial.Show();
            interstitialInterval = 0;
        }


    }

    public void ShowVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }

    }



    public void HandleRewardBasedVideoRewarded(System.Object sender, Reward args)
    {
        

        if (ganharMoedasvideo)
        {
            // With totalCoins at 250, this saves 350; the in-memory total is refreshed from
            // PlayerPrefs later, in the close handler.
            PlayerPrefs.SetInt("Moedas", Eventos.totalCoins + 100);
        }

        if (ressucitar)
        {
            Botoes.TentarNovamente();         
        }


        // Clearing the flags stops Update from starting another video on the next frame.
        ganharMoedasvideo = false;
        ressucitar = false;
    }


    public void HandleRewardBasedVideoClosed(System.Object sender, EventArgs args)
    {
        // Reads the saved total back so the menu shows any coins just granted.
        Eventos.totalCoins = PlayerPrefs.GetInt("Moedas");
        coinsTextoMenu.text = Eventos.totalCoins.ToString();
        // Also cleared on close, so Update does not reopen the coin or continue video on the next
        // frame after an unrewarded close.
        ganharMoedasvideo = false;
        ressucitar = false;

        this.RequestRewardVideo();
    }


    // The rewarded ad object is shared and outlives the scene, so a destroyed AdMob leaves it.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= HandleRewardBasedVideoClosed;
    }


    public void HandleOnAdClosed(System.Object sender, EventArgs args)
    {
        this.RequestInterstitial();
    }



    // Update is called once per frame
    public void Update () {

        // The coin button is visible only while a rewarded video is loaded.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardDisponivel = true;
            ganharMoedas.SetActive(true);
        }
        else
        {
            rewardDisponivel = false;
            ganharMoedas.SetActive(false);
        }

        if (interstitial.IsLoaded())
        {
            interstitialDisponivel = true;
        }
        else
        {
            interstitialDisponivel = false;
        }


        // ShowVideo does nothing until a video is loaded, so a request made early is shown on a
        // later frame once loading finishes.
        if (ganharMoedasvideo || ressucitar)
        {
            ShowVideo();
        }
    }
}
