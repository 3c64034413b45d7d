using System;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Xunit;
using Zaltanix.Core.Game.Utils.ExtensionMethods;
using zaltanix;
using zaltanix.coreserver.calls;
using zaltanix.coreserver.calls.inapp;
using zaltanix.video;

namespace Zaltanix.Tests
{
    public class CoreTests
    {
        private readonly Scene _scene = new Scene();

        [Fact]
        public void ShowVideoAsksTheHostForRewardAdOneAndKeepsTheCallback()
        {
            var videoAds = _scene.Create<VideoAdSystem>();
            Action<bool> onShown = shown => { };

            videoAds.ShowVideo("shop", onShown);

            Assert.Equal("loadRewardVideoAd(1)", AndroidJavaObject.calls.Last());
            Assert.Same(onShown, videoAds._onVideoShownAction);
        }

        [Fact]
        public void LoadAdPicksTheAdByIdAndSpacesInterstitials()
        {
            _scene.Create<VideoAdSystem>();
            // AndroidJavaObject.calls is static and still holds the calls of earlier tests, so
            // only the calls made after this count are compared.
            int before = AndroidJavaObject.calls.Count;
            PlayerPrefs.SetInt("showcount", -3);

            VideoAdSystem.loadAd(-1);
            for (int i = 0; i < 11; i++)
                VideoAdSystem.loadAd(0);
            VideoAdSystem.loadAd(3);
            VideoAdSystem.loadInterstitialAdByPosition("menu");
            VideoAdSystem.loadRewardVideoAdByPosition("shop");
            PlayerPrefs.SetInt("no_ad", 0);
            for (int i = 0; i < 5; i++)
                VideoAdSystem.loadAd(0);

            // Of the eleven loadAd(0) calls, only two reach the Android side as interstitials. The
            // five made after no_ad is set to 0 add no call and leave showcount at 11.
            Assert.Equal(new[] { "loadBannerAd(-1)", "loadInterstitialAd(0)", "loadInterstitialAd(0)", "loadRewardVideoAd(3)",
                "loadInterstitialAdByPosition(menu)", "loadRewardVideoAdByPosition(shop)" }, AndroidJavaObject.calls.Skip(before));
            Assert.Equal(11, PlayerPrefs.GetInt("showcount"));
        }

        [Fact]
        public void DailyVideoLimitComesFromTheConfigurationAndIsReachedAtTheLimit()
        {
            var videoAds = _scene.Create<VideoAdSystem>();

            videoAds.VideosWatchedToday = 4;
            Assert.False(videoAds.IsMaxWatchedVideosReached());
            videoAds.VideosWatchedToday = 5;
            Assert.True(videoAds.IsMaxWatchedVideosReached());
        }

        [Fact]
        public void GameIdFollowsThePlatform()
        {
            var settings = ScriptableObject.CreateInstance<IronSourceSettings>();
            JsonUtility.FromJsonOverwrite("{\"androidGameId\": \"android-1\", \"iosGameId\": \"ios-1\"}", settings);

            Application.platform = RuntimePlatform.Android;
            Assert.Equal("android-1", settings.gameId);
            // Application.platform is static and shared by later tests, so it goes back to the
            // stub's default, LinuxPlayer; this also checks that a platform other than Android
            // gives the iOS id.
            Application.platform = RuntimePlatform.LinuxPlayer;
            Assert.Equal("ios-1", settings.gameId);
        }

        [Fact]
        public void RefusedCallReportsTheServersCode()
        {
            var call = _scene.container.Resolve<CallInApp>();
            CallBase failed = null;
            // The next server answer is BuildingsNoResources, which the assertion below expects to
            // find as 201 in errorCode; the success callback fails the test if it runs.
            GameServer.nextAnswer = ErrorCodes.BuildingsNoResources;

            call.Call(callObject => Assert.Fail("refused call succeeded"), callObject => failed = callObject);

            Assert.Same(call, failed);
            Assert.Equal(201, call.errorCode);
        }

        [Fact]
        public void NumbersAndTimesReadAsTheWidgetsShowThem()
        {
            Assert.Equal("1.234.567", 1234567.ToDotSeparated());
            Assert.Equal("999", 999.ToDotSeparated());
            Assert.Equal("2m 30s", 150.ToShortReadableTime());
            Assert.Equal("1h", 3600.ToShortReadableTime());
            Assert.Equal("45s", 45.ToShortReadableTime());
            Assert.Equal(1700000000, 1700000000.ToDate().ToTimestamp());
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), 86400.ToDate());
        }
    }
}
