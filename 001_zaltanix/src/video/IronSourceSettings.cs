/*
 * Serialized asset, creatable from the Zaltanix menu, that holds two game ids. gameId returns the
 * Android id only on Android and the iOS id on every other platform, the editor included.
 */
using UnityEngine;
namespace zaltanix.video {
    using zaltanix.corebase;

    [CreateAssetMenu(fileName = "IronSourceSettings", menuName = "Zaltanix/IronSource Settings")]
    public class IronSourceSettings : ScriptableObject {
        [SerializeField] private string androidGameId;
        [SerializeField] private string iosGameId;

        public string gameId {
            get {
                if (Application.platform == RuntimePlatform.Android)
                    return androidGameId;
                return iosGameId;
            }
        }
    }
}
