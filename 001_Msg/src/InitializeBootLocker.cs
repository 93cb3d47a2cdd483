/*
 * Password gate shown at boot. A matching code unlocks and hides the panel and records the unlock
 * time, so a launch within an hour can skip the gate.
 */
using System;

using UnityEngine;
using UnityEngine.UI;


public class InitializeBootLocker : MonoBehaviour
{
    public InputField PasswordInputField;
    public Text ErrorText;

    public bool Locked { get; private set; } = true;


    void Start()
    {
        transform.localPosition = Vector3.zero;
        ErrorText.gameObject.SetActive(false);
    }


    public void OnBootButtonClick()
    {
        // Any mismatch, including empty input, only shows the error text, and Locked stays true.
        if (PasswordInputField.text == "11251938") Unlock();
        else ErrorText.gameObject.SetActive(true);
    }


    public bool IsUnlockedByLastPlay()
    {
        string unlockAtString = PlayerPrefs.GetString("InitializeBootLocker.LastUnlockAt", null);

        // A missing or unparsable timestamp counts as locked.
        if (unlockAtString == null) return false;

        long unlockAtTicksLong;
        if (!long.TryParse(unlockAtString, out unlockAtTicksLong)) return false;

        DateTime unlockAt = DateTime.FromFileTime(unlockAtTicksLong);
        if ((DateTime.Now - unlockAt).TotalHours < 1) return true;

        return false;
    }


    public void Unlock()
    {
        Locked = false;
        // Deactivating the panel removes it from view; callers can poll Locked to continue.
        gameObject.SetActive(false);

        PlayerPrefs.SetString("InitializeBootLocker.LastUnlockAt", DateTime.Now.ToFileTimeUtc() + "");
        PlayerPrefs.Save();
    }
}
