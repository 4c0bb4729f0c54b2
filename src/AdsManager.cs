/*
 * Loads Google Mobile Ads rewarded videos and interstitials and exposes static show calls through
 * the single instance stored in Awake. Start initializes the SDK and requests one ad of each kind;
 * the loading flags block further requests until an ad event handler clears them. Each handler
 * schedules a new load after RETRY_DELAY seconds and, for closes and rewards, restores the
 * Time.timeScale that showing an ad set to zero. A reward is only flagged in its handler and
 * delivered in Update as a "Reward" message to the object passed to Show.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {
    public bool debug;

    private GameObject target;
    private RewardBasedVideoAd rewardVideo;
    private AdRequest request;
    private InterstitialAd interstitial;
    private static AdsManager instance;
    /// <summary>
    /// reward carries a granted reward from HandleReward to the next Update; loadingAd and
    /// loadingInterstitial stop loadAd and loadInterstitial from sending another request while one
    /// is pending.
    /// </summary>
    private bool reward, reload, started, loadingAd, loadingInterstitial;
    private float interstitialTime;
    /// <summary>
    /// Seconds passed to Invoke before a finished or failed ad is requested again.
    /// </summary>
    private static int RETRY_DELAY = 120;

    void Awake () {
        instance = this;
    }

    void Start() {
        Debug.Log("Starting Ads");

        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        loadAd();
        loadInterstitial();
    }

    void Update () {
        if (reward) {
            // With DontRequireReceiver a target lacking a Reward method is ignored; the flag is
            // cleared either way so the reward is sent once.
            if (target != null) target.SendMessage("Reward", SendMessageOptions.DontRequireReceiver);
            reward = false;
        }
    }

    private void loadAd() {
        if (loadingAd) return;
        loadingAd = true;

        string adUnitId = debug ? "YOUR_DEBUG_REWARDED_AD_UNIT_ID" : "YOUR_REWARDED_AD_UNIT_ID";

        // RewardBasedVideoAd.Instance is shared across loads, so the handlers below are removed
        // before being added; otherwise each reload would add another subscription and
        // HandleReward would run several times per reward.
        rewardVideo = RewardBasedVideoAd.Instance;

        if (debug) request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").Build();
        else request = new AdRequest.Builder().Build();

        rewardVideo.LoadAd(request, adUnitId);

        rewardVideo.OnAdRewarded -= HandleReward;
        rewardVideo.OnAdClosed -= HandleClose;
        rewardVideo.OnAdLeavingApplication -= HandleCancel;
        rewardVideo.OnAdFailedToLoad -= HandleCancel;
        rewardVideo.OnAdRewarded += HandleReward;
        rewardVideo.OnAdClosed += HandleClose;
        rewardVideo.OnAdLeavingApplication += HandleCancel;
        rewardVideo.OnAdFailedToLoad += HandleCancel;
    }

    private void loadInterstitial() {
        if (loadingInterstitial) return;
        loadingInterstitial = true;

        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // A new InterstitialAd is created for each load, and handlers are attached only to this
        // new object.
        interstitial = new InterstitialAd(adUnitId);

        AdRequest interstitialRequest;
        if (debug) interstitialRequest = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").AddTestDevice("YOUR_TEST_DEVICE_ID_3").Build();
        else interstitialRequest = new AdRequest.Builder().Build();

        interstitial.LoadAd(interstitialRequest);

        interstitial.OnAdClosed += HandleInterstitialClose;
        interstitial.OnAdFailedToLoad += HandleInterstitial;
        interstitial.OnAdLeavingApplication += HandleInterstitial;
    }

    private void reloadAd() {
        // Clearing rewardVideo makes adLoaded return false until loadAd runs again, so Show
        // reports failure during the RETRY_DELAY wait.
        instance.rewardVideo = null;

        // One ad can raise several events, such as a reward followed by a close; IsInvoking keeps
        // them from queuing more than one delayed load.
        if (!IsInvoking("loadAd"))
        Invoke("loadAd", RETRY_DELAY);
    }

    private void reloadInterstitial() {
        if (!IsInvoking("loadInterstitial"))
            Invoke("loadInterstitial", RETRY_DELAY);
    }

    public static void forceReload() {
        // Clearing the guard lets loadAd send a request at once, skipping the retry delay even if
        // a load is pending.
        instance.loadingAd = false;
        instance.rewardVideo = null;
        instance.loadAd();
    }

    public static void Show(GameObject target) {
        instance.target = target;
        if (adLoaded()) {
            // Game time is paused while the video plays; HandleReward and HandleClose set it back
            // to 1.
            Time.timeScale = 0f;
            instance.rewardVideo.Show();
        } else {
            // Without a loaded ad the target gets a "Failed" message and a localized connection
            // error is shown.
            if (instance.target != null) instance.target.SendMessage("Failed", SendMessageOptions.DontRequireReceiver);
            MsgManager.show(TextLang.get("video_failed_connection"));
        }
    }

    public static void ShowInterstitial() {
        // Needs a loaded interstitial and a finished tutorial; the field is cleared after showing,
        // so later calls do nothing until loadInterstitial creates a new ad.
        if (instance.interstitial != null && instance.interstitial.IsLoaded() && TutorialManager.isFinish()) {
            Time.timeScale = 0f;
            instance.interstitial.Show();
            instance.interstitial = null;
        }
    }

    public static bool adLoaded() {
        if (instance == null || instance.rewardVideo == null) return false;
        return instance.rewardVideo.IsLoaded();
    }

    public void HandleReward(object sender, System.EventArgs args) {
        reloadAd();
        loadingAd = false;
        // Only sets the flag; the Reward message itself is sent from Update.
        reward = true;
        Time.timeScale = 1f;
    }

    public void HandleCancel(object sender, System.EventArgs args) {
        reloadAd();
        loadingAd = false;
    }

    public void HandleClose(object sender, System.EventArgs args) {
        reloadAd();
        loadingAd = false;
        Time.timeScale = 1f;
    }


    /// <summary>
    /// Serves both failed loads and leaving the app; it schedules a retry and leaves the timescale
    /// unchanged.
    /// </summary>
    public void HandleInterstitial(object sender, System.EventArgs args) {
        reloadInterstitial();
        loadingInterstitial = false;
    }

    public void HandleInterstitialClose(object sender, System.EventArgs args) {
        reloadInterstitial();
        loadingInterstitial = false;
        Time.timeScale = 1f;
    }
}
