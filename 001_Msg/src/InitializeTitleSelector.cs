using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InitializeTitleSelector : MonoBehaviour
{
    enum BootMode
    {
        Normal,
        Alpha,
        Success,
        Rpg,
        Ainori,
    }

    public static bool UseServerDataToggleEnabled = true;
    public static float Timeout = 1f;

    public Toggle AutostartToggle;
    public Toggle UsePadToggle;
    public Toggle UseDLLToggle;
    public Toggle UseServerDataToggle;
    public Toggle ForceUpdateGoogleDataToggle;
    public Toggle AllowGoogleDataCatchToggle;
    public Toggle GoMainGame;
    public InitializeServerSelector ServerSelector;

    public TextMeshProUGUI CommitMessage;

    public bool Locked { get; private set; } = true;
    private bool touched_ = false;
    private bool autostartEnabled_ = false;

    private IEnumerator Start()
    {
        if (!InitializeScene.TitleSelectorEnabled)
        {
            yield break;
        }


        transform.localPosition = Vector3.zero;

        if (!PrefsFormatter.Initialized)
        {
            yield return 0;
        }
        load();

        CommitMessage.text = GameSetting.CommitId;

        UseDLLToggle.gameObject.SetActive(false);
        UseServerDataToggle.gameObject.SetActive(false);

        UseServerDataToggleEnabled = false;
#if UNITY_EDITOR
        UseServerDataToggleEnabled = true;
#endif

        AutostartToggle.isOn = autostartEnabled_;
    }

    private void Update()
    {
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            touched_ = true;
        }

        if (!touched_ && autostartEnabled_ && Time.time >= Timeout)
        {
            Unlock();
        }

    }

    public void Unlock()
    {
        this.Locked = false;
        gameObject.SetActive(false);

        if (!InitializeScene.TitleSelectorEnabled)
        {
            return;
        }

        var usePad = PrefsFormatter.GetBool(PrefsKeyUsePad, false);
        GameSetting.HidePadUi = !usePad;
        GameSetting.TouchEnabled = !usePad;

        setUseServerDataParam();
    }

    private void setUseServerDataParam()
    {
        if (!UseServerDataToggle.gameObject.activeSelf)
        {
            return;
        }

        GameSetting.UseNativeDataFromLocal = ResourceCache.EnableLoadDirect = !UseServerDataToggle.isOn;
    }
    static readonly string PrefsKeyAutostart = "InitializeTitleSelector.Autostart";
    static readonly string PrefsKeyUsePad = "InitializeTitleSelector.UsePad";
    static readonly string PrefsKeyUseDLL = "InitializeTitleSelector.UseDLL";
    static readonly string PrefsKeyForceUpdateGoogleData = "InitializeTitleSelector.ForceUpdateGoogleDataToggle";
    static readonly string PrefsKeyAllowGoogleDataCatch = "InitializeTitleSelector.AllowGoogleDataCatchToggle";
    static readonly string PrefsKeyGoMainGame = "InitializeTitleSelector.GoMainGame";

    private void save()
    {
        PrefsFormatter.SetBool(PrefsKeyAutostart, AutostartToggle.isOn);
        PrefsFormatter.SetBool(PrefsKeyUsePad, UsePadToggle.isOn);
        PrefsFormatter.SetBool(PrefsKeyUseDLL, UseDLLToggle.isOn);

        PrefsFormatter.SetBool(PrefsKeyForceUpdateGoogleData, ForceUpdateGoogleDataToggle.isOn);
        if (!AllowGoogleDataCatchToggle.isOn)
        {
            PrefsFormatter.SetBool(PrefsKeyForceUpdateGoogleData, false);
        }
        PrefsFormatter.SetBool(PrefsKeyAllowGoogleDataCatch, AllowGoogleDataCatchToggle.isOn);
        PrefsFormatter.SetBool(PrefsKeyGoMainGame, GoMainGame.isOn);
        PlayerSlot.Flush();
    }

    private void load()
    {
        autostartEnabled_ = PrefsFormatter.GetBool(PrefsKeyAutostart, false);
        UsePadToggle.isOn = PrefsFormatter.GetBool(PrefsKeyUsePad, false);

        AllowGoogleDataCatchToggle.isOn = PrefsFormatter.GetBool(PrefsKeyAllowGoogleDataCatch, false);
        if (!AllowGoogleDataCatchToggle.isOn)
        {
            PrefsFormatter.SetBool(PrefsKeyForceUpdateGoogleData, false);
        }
        ForceUpdateGoogleDataToggle.isOn = PrefsFormatter.GetBool(PrefsKeyForceUpdateGoogleData, false);
        GoMainGame.isOn = PrefsFormatter.GetBool(PrefsKeyGoMainGame, false);
    }

    public void OnStartButtonClick()
    {
        save();
        Unlock();
    }

    public void OnSelectServerButtonClick()
    {
        ServerSelector.Init();
    }

    public static void SetLastTimeUrl(string url)
    {
        PrefsFormatter.SetString("InitializeTitleSelector.LastTimeUrl", url);
        PlayerSlot.Flush();
    }
}
