/*
 * Front end for video ads that reaches the ad networks through static methods, which call Java
 * methods on Unity's current Android activity. ShowVideo stores the caller's callback and calls
 * loadAd(1), which requests a rewarded video; loadAd also serves banners (-1) and every-fifth-call
 * interstitials (0). Awake publishes the component as the static instance that isAdAvailable
 * reads, so a VideoAdSystem must have awoken before loadAd is called. Watched-video counts and the
 * reset date live in PlayerPrefs, while injected services supply the daily limit and server time.
 */
using Zaltanix.Core;
using Zaltanix.Core.Analytics;
using Zaltanix.Core.Game.Utils.ExtensionMethods;
using Zaltanix.Messaging;

using UnityEngine;
using Zenject;

namespace zaltanix.video
{
    using System;
    using zaltanix.coreserver.controllers;
    using zaltanix.corebase;
    using zaltanix.corebase.user;
    using zaltanix.kernel;

    public class VideoAdSystem : MonoBehaviour
    {
        public VideoAdProvider[] adProviders;
        [Inject(Id = "localplayer")] private UserModel _userModel;
        [Inject] private IGameStaticModel _gameStaticModel;
        [Inject] ServerTimeController _serverTime;

        [Inject] IAnalyticsProvider _analyticsProvider;
        [Inject] protected RestartManager restartManager;
        [Inject] private IMessageBus _messageBus;
        const string KEY_WATCHED_VIDEOS = "VIDEO/WATCHED_VIDEOS_TODAY";
        const string KEY_LAST_WATCHED_VIDEOS_RESET_DATE = "VideoAdSystem_lastWatchedVideosResetDate";

        private Action<bool> _onVideoReceivedAction;
        public Action<bool> _onVideoShownAction;
        private Action _onOfferwallOpenedAction;
        private Action _onOfferwallClosedAction;

        private int _adProviderReplies;
        private bool _adProviderTracked;
        private string _context;
        private bool _showingVideo;
        private EProvider[] _adProvidersOrder;

        /// <summary>
        /// Stored in PlayerPrefs, so it survives restarts, and reads 0 when the key is absent.
        /// </summary>
        public int VideosWatchedToday {
            get { return PlayerPrefs.GetInt(KEY_WATCHED_VIDEOS, 0); }
            set { PlayerPrefs.SetInt(KEY_WATCHED_VIDEOS, value); }
        }

        public int TotalVideosWatched {
            get { return PlayerPrefs.GetInt("VIDEO/WATCHED_VIDEOS_TOTAL"); }
            set { PlayerPrefs.SetInt("VIDEO/WATCHED_VIDEOS_TOTAL", value); }
        }

        /// <summary>
        /// Returns true once the stored count reaches max_daily_video_ads. With a limit of 3 and 3
        /// videos counted, it returns true.
        /// </summary>
        public bool IsMaxWatchedVideosReached() {
            var limits = _gameStaticModel.GetConfiguration();
            return VideosWatchedToday >= limits.max_daily_video_ads;
        }

        /// <summary>
        /// On the first read with no stored key, it seeds the value from server time and then reads
        /// it back through the same int key. The first read and later reads therefore both go
        /// through ToDate on a ToTimestamp int.
        /// </summary>
        DateTime lastWatchedVideosResetDate {
            get {
                if (!PlayerPrefs.HasKey(KEY_LAST_WATCHED_VIDEOS_RESET_DATE))
                    lastWatchedVideosResetDate = _serverTime.GetServerTime();
                return PlayerPrefs.GetInt(KEY_LAST_WATCHED_VIDEOS_RESET_DATE).ToDate();
            }
            set { PlayerPrefs.SetInt(KEY_LAST_WATCHED_VIDEOS_RESET_DATE, value.ToTimestamp()); }
        }

        public void Initialize() {
        }

        public void PreloadVideo(Action<bool> onVideoReceived = null) {
        }

        public bool ShowOfferwall(Action onOfferwallOpened, Action onOfferwallClosed) {
            return false;
        }

        public bool IsOfferwallAvailable() {
            return false;
        }

        /// <summary>
        /// Keeps only the latest onVideoShown, replacing any earlier one, then requests a rewarded
        /// video through loadAd with id 1.
        /// </summary>
        public void ShowVideo(string context, Action<bool> onVideoShown = null) {
            _onVideoShownAction = onVideoShown;
            VideoAdSystem.loadAd(1);
        }

        void EnableRestartByInactivity() {
            restartManager.isInactivityCheckDisabled = false;
        }

        void DisableRestartByInactivity() {
            restartManager.isInactivityCheckDisabled = true;
        }

        void DoShowVideo(Action<bool> onVideoShown = null) {
        }

        void ShowVideoInServerOrder(Action<bool> onVideoShown = null) {
        }

        void ShowVideoInDefaultOrder(Action<bool> onVideoShown = null) {
        }

        void OnVideoReceived() {
        }

        void OnVideoNotReceived() {
        }

        void OnVideoFinishes(string adProviderId, bool videoWasRewarded) {
        }

        void OnVideoCanceled() {
        }

        void OnVideoFailed() {
        }

        void OnOfferwallOpened() {
        }

        void OnOfferwallClosed() {
        }

        /// <summary>
        /// Returns true unconditionally, so loadAd never takes its unavailable branch once instance
        /// is set.
        /// </summary>
        public bool IsVideoAvailable() {
            return true;
        }

        /// <summary>
        /// Each Awake overwrites the static instance, so with several components the last one to
        /// awake is the one isAdAvailable consults.
        /// </summary>
        private void Awake() {
            VideoAdSystem.instance = this;
        }
        /// <summary>
        /// Unlike loadAd, this has no try/catch, so a failure from the Java bridge propagates to
        /// the caller.
        /// </summary>
        public static void loadInterstitialAdByPosition(string position) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("loadInterstitialAdByPosition", position);
        }

        public static void loadRewardVideoAdByPosition(string position) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("loadRewardVideoAdByPosition", position);
        }
        /// <summary>
        /// Reads the static instance without a null check, so calling it before any Awake throws a
        /// NullReferenceException.
        /// </summary>
        public static bool isAdAvailable()
        {
            return VideoAdSystem.instance.IsVideoAvailable();
        }
        public static void loadAd(int adId)
        {
            // The log line already calls isAdAvailable outside any try block, so instance must be
            // set before this point.
            Debug.Log("ggad:loadAd-" + VideoAdSystem.isAdAvailable());
            if (!isAdAvailable())
            {
                // The toast appears only for positive ids. Banner (-1) and interstitial (0)
                // requests return silently when ads are unavailable.
                if (adId > 0)
                {
                    try
                    {
                        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("toast", "暂无广告");
                    }
                    catch (System.Exception)
                    {
                        Debug.Log("toast ERROR");
                    }
                }
                return;
            }
            try
            {
                if (adId == -1)//banner
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    jc.GetStatic<AndroidJavaObject>("currentActivity").Call("loadBannerAd", adId);
                }
                else if (adId == 0)
                {
                    // Any stored no_ad key, whatever its value, suppresses interstitials and also
                    // stops the counter from advancing.
                    if (!PlayerPrefs.HasKey("no_ad"))
                    {
                        // A negative count is clamped to 0, and an interstitial is requested when
                        // the count is a non-zero multiple of 5 before the increment. Stored
                        // counts 0 to 4 show nothing, 5 shows one and stores 6, and 10 shows the
                        // next.
                        int showCount = PlayerPrefs.GetInt("showcount", 0);
                        if (showCount < 0)
                            showCount = 0;
                        if (showCount != 0 && showCount % 5 == 0)
                        {
                            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("loadInterstitialAd", adId);
                        }
                        PlayerPrefs.SetInt("showcount", showCount + 1);
                    }
                }
                else
                {
                    // Every other id, including negatives below -1, is passed through as a
                    // rewarded video request; ShowVideo uses 1.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    jc.GetStatic<AndroidJavaObject>("currentActivity").Call("loadRewardVideoAd", adId);
                }
            }
            catch (System.Exception)
            {
                Debug.Log("loadad ERROR");
            }
        }

        /// <summary>
        /// Set in Awake and read by isAdAvailable.
        /// </summary>
        public static VideoAdSystem instance;
        public static bool isPayAvail = false;

        public static bool needQuitPop = false;
    }


}
