using UnityEngine;

namespace Zaltanix.IdleMarket
{
    public static class GameplaySystem
    {
        /// <summary>
        /// Asks the Android host activity to take the payment for productid.
        /// </summary>
        public static void pay(int productid)
        {
            try
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("pay", productid);
            }
            catch (System.Exception)
            {
                Debug.Log("pay ERROR");
            }
        }
    }
}
