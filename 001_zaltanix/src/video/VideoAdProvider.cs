/*
 * Abstract MonoBehaviour base for a video ad network that implements Zenject's IInitializable and
 * IDisposable. It stores seven callbacks supplied through SetCallbacks and leaves loading, showing
 * and offerwall work to subclasses through abstract members.
 */
using System;
using UnityEngine;
using Zenject;
namespace zaltanix.video {
    using zaltanix.corebase;

    public abstract class VideoAdProvider : MonoBehaviour, IVideoAdProvider, IInitializable, IDisposable {
        public EProvider AdProvider { get; protected set; }

        public abstract string UserId { set; }

        protected Action OnVideoReceivedAction;
        protected Action OnVideoNotReceivedAction;
        /// <summary>
        /// Takes a string and a bool, the same shape as the adProviderId and videoWasRewarded
        /// parameters of VideoAdSystem.OnVideoFinishes.
        /// </summary>
        protected Action<string, bool> OnVideoFinishedAction;
        protected Action OnVideoCanceledAction;
        protected Action OnVideoPlaybackFailed;
        protected Action OnOfferwallOpened;
        protected Action OnOfferwallClosed;

        /// <summary>
        /// Each call replaces all seven callbacks at once, so passing null for one clears it. The
        /// fields are protected, so only subclasses can reach them.
        /// </summary>
        public void SetCallbacks(Action adReceivedCallback, Action adNotReceivedCallback, Action<string, bool> adFinishedCallback, Action adDismissedCallback, Action adFailedToRenderCallback, Action offerwallOpenedCallback, Action offerwallClosedCallback) {
            OnVideoReceivedAction = adReceivedCallback;
            OnVideoNotReceivedAction = adNotReceivedCallback;
            OnVideoFinishedAction = adFinishedCallback;
            OnVideoCanceledAction = adDismissedCallback;
            OnVideoPlaybackFailed = adFailedToRenderCallback;
            OnOfferwallOpened = offerwallOpenedCallback;
            OnOfferwallClosed = offerwallClosedCallback;
        }

        public abstract bool IsVideoAvailable { get; protected set; }

        public abstract void Initialize();

        public abstract void Dispose();

        public abstract void PreloadVideo();

        public abstract bool ShowVideo();

        public abstract bool ShowOfferWall();

        public abstract bool IsOfferwallAvailable();
    }
}
