/*
 * Boot-time debug menu. Init builds a one-level tree whose Action strings name public methods of
 * this class, then opens it with a new instance as the handler. The actions wipe data and quit,
 * hide the menu, or hand off to game debug tests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using System.IO;


public class InitializeDebugMenu
{
    public static void Init()
    {
        DebugMenu.Item root = new DebugMenu.Item();
        root.Children.Add(new DebugMenu.Item() { Name = "初期化して起動", Action = "StartWithInitialize" });
        root.Children.Add(new DebugMenu.Item() { Name = "デバッグメニューの無効化", Action="DisableDebugMenu" } );
        root.Children.Add(new DebugMenu.Item() { Name = "仮想コントローラを表示", Action = "ShowVirtualPad" });
        root.Children.Add(new DebugMenu.Item() { Name = "SCテスト", Action = "ScTest" });
        root.Children.Add(new DebugMenu.Item() { Name  = "イベントテスト", Action = "EventTest" });
        DebugMenu.Open(root, new InitializeDebugMenu(), true);
    }


    public void StartWithInitialize()
    {
        // Recursively deletes all persistent data and then quits, so the next launch starts as a
        // fresh install.
        Directory.Delete(Application.persistentDataPath, true);
        Application.Quit();
    }


    public void DataClear()
    {
        Directory.Delete(Application.temporaryCachePath, true);
        Application.Quit();
    }


    public void SetupController()
    {
        SceneManager.LoadScene("HidControllerSetting");
    }


    public void TestController()
    {
        SceneManager.LoadScene("TestHidController");
    }


    public void DisableDebugMenu()
    {
        // Also clears the setting that InitializeDebugView.Redraw reads to decide whether it
        // shows.
        GameSetting.DebugMenuEnabled = false;
        MonoSingleton<DebugMenu>.Instance.gameObject.SetActive(false);
    }


    public void ShowVirtualPad()
    {
    }


    public void ScTest()
    {
        GameDebugMenuListener.ScOther();
    }


    public void EventTest()
    {
        GameDebugMenuListener.EventOther();
    }
}
