/*
 * Debug overlay for the boot screen listing build type, build number, commit id, asset bundle use
 * and server tag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class InitializeDebugView : MonoBehaviour
{
    public Text DebugText;


    void Awake()
    {
        // Starts hidden; only Redraw can show it.
        gameObject.SetActive(false);
    }


    public void Redraw()
    {
        string debugText = "";
        debugText += "ビルドタイプ: " + GameSetting.BuildType + "\n";
        debugText += "ビルド番号: " + GameSetting.BuildNumber + "\n";
        debugText += "コミットID: " + GameSetting.CommitId + "\n";
        // Asset bundle use is the inverse of direct loading.
        debugText += "アセバン使用: " + (!ResourceCache.EnableLoadDirect) + "\n";
        debugText += "接続系: " + GameSetting.CfsTag + "\n";
        DebugText.text = debugText;

        // Shown only while the debug menu setting is on.
        gameObject.SetActive(GameSetting.DebugMenuEnabled);
    }


    static string[] DebugUserIds = new string[]
    {
        "10000001000000000000000000000000",
    };

    static bool isDebugUser(string uid)
    {
        return DebugUserIds.Contains(uid);
    }
}
