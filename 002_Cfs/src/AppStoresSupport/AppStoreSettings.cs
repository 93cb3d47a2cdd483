/*
 * Holds Unity client credentials and one store's app settings as a serializable asset; getAppInfo
 * copies them into a new AppInfo.
 */
using System;
using UnityEngine.Store;
using UnityEngine;
namespace AppStoresSupport
{
    [Serializable]
    public class AppStoreSetting
    {
        public string AppID = "";
        public string AppKey = "";
        public bool IsTestMode = false;
    }

    [Serializable]
    public class AppStoreSettings : ScriptableObject
    {
        public AppInfo getAppInfo()
        {
            AppInfo info = new AppInfo();
            info.clientId = UnityClientID;
            info.clientKey = UnityClientKey;
            // The app id, key and debug flag come only from XiaomiAppStoreSetting, with IsTestMode
            // becoming debug.
            info.appId = XiaomiAppStoreSetting.AppID;
            info.appKey = XiaomiAppStoreSetting.AppKey;
            info.debug = XiaomiAppStoreSetting.IsTestMode;
            return info;
        }
        public string UnityClientID = "";
        public string UnityClientKey = "";
        public string UnityClientRSAPublicKey = "";
        public AppStoreSetting XiaomiAppStoreSetting = new AppStoreSetting();

    }
}
