/*
 * Central audio player reached through static methods that use the singleton instance: one
 * background-music source (Bgm), one ambient source (aroundBgm) and two pools of sound-effect
 * sources (GameSe, AnimaSe). Music calls only raise or clear a request flag, and Update turns that
 * flag into Play or Pause each frame, so a stopped track is paused and can resume from where it
 * was. Sound effects go through DoPlaySe, which picks a source from a pool, gives it the named
 * clip from SeList and plays it. Start records the inspector volumes of the music sources as
 * defaults and builds the GameSe pool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using CnControls;
using System;
using UnityEngine.SceneManagement;
using Spine;

public class AudioSystem : MonoSingleton<AudioSystem>
{
    /// <summary>
    /// When true, Update returns early, so requested music is neither started nor paused.
    /// </summary>
    public bool MuteBGM = false;
    public bool MuteSE = false;

    /// <summary>
    /// Multiplied by defaultBgmVolume in SetBgm. For example, an inspector volume of 0.8 and a
    /// value of 0.5 give a source volume of 0.4.
    /// </summary>
    public float mainBGMVolume = 1.0f;
    public float mainAroundBGMVolume = 1.0f;
    public float mainSEVolume = 1.0f;
    public float VoiceVolume = 1.0f;

    public AudioSource Bgm;
    public AudioSource aroundBgm;
    public AudioSource Voice;
    public AudioSource[] GameSe;
    public AudioSource[] AnimaSe;

    public AudioClip[] BgmList;
    public AudioClip[] SeList;

    /// <summary>
    /// Play request for Bgm, read each frame by Update. StopBgm clears it, and CheckIsNeedPlayBgm
    /// then pauses the source.
    /// </summary>
    private bool needPlay_ = false;
    private bool needPlayAroundBgm_ = false;
    private float defaultBgmVolume;
    private float defaultAroundBgmVolume;
    private float defaultSEVolume;

    void Start()
    {
        if (Bgm != null)
        {
            defaultBgmVolume = Bgm.volume;
        }
        if (aroundBgm != null)
        {
            defaultAroundBgmVolume = aroundBgm.volume;
        }

        // The SE default is the inspector value of mainSEVolume and is not read from a source,
        // unlike the two music defaults.
        defaultSEVolume = mainSEVolume;

        CreateSEAudioSources();
    }

    // 遊戲開始時(start)為SeList中的每個聲音建立AudioSource並寫進GameSe陣列
    // 讓所有聲音都有自己專屬的AudioSource
    private void CreateSEAudioSources()
    {
        GameObject seAudioSourceHolder = new GameObject("SEAudioSources");
        seAudioSourceHolder.transform.SetParent(transform);
        List<AudioSource> allAudioSources = new List<AudioSource>();
        for (int i = 0; i < SeList.Length; i++)
        {
            GameObject oneAudioSourceHolder = new GameObject(SeList[i].name);
            oneAudioSourceHolder.transform.SetParent(seAudioSourceHolder.transform);
            AudioSource newAudioSource = oneAudioSourceHolder.AddComponent<AudioSource>();
            newAudioSource.playOnAwake = false;
            newAudioSource.clip = SeList[i];
            allAudioSources.Add(newAudioSource);
        }

        // Step: 確認
        GameSe = allAudioSources.ToArray();
    }

    /// <summary>
    /// StopBgm only clears the request flag, so the old track pauses on the next Update unless
    /// autoPlay raises the flag again.
    /// </summary>
    public static void SwitchBgm(string name, bool autoPlay = true)
    {
        StopBgm();
        SetBgm(name);
        if (autoPlay == true)
        {
            PlayBgm();
        }
    }

    /// <summary>
    /// Looks up the clip by name in BgmList. If no entry matches, or the source already holds a
    /// clip of that name, the clip and volume are left unchanged.
    /// </summary>
    public static void SetBgm(string name)
    {
        bool isBgmAlreadySet = (MonoSingleton<AudioSystem>.Instance.Bgm.clip != null && MonoSingleton<AudioSystem>.Instance.Bgm.clip.name.Equals(name));
        for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.BgmList.Length; i++)
        {
            if (MonoSingleton<AudioSystem>.Instance.BgmList[i].name.Equals(name) && !isBgmAlreadySet)
            {
                MonoSingleton<AudioSystem>.Instance.Bgm.volume = MonoSingleton<AudioSystem>.Instance.defaultBgmVolume * MonoSingleton<AudioSystem>.Instance.mainBGMVolume;
                MonoSingleton<AudioSystem>.Instance.Bgm.clip = MonoSingleton<AudioSystem>.Instance.BgmList[i];
            }
        }
    }

    public static void SwitchAroundBgm(string name, bool autoPlay = true)
    {
        StopAroundBgm();
        SetAroundBgm(name);
        if (autoPlay == true)
        {
            PlayAroundBgm();
        }
    }

    public static void SetAroundBgm(string name)
    {
        bool isBgmAlreadySet = (MonoSingleton<AudioSystem>.Instance.aroundBgm.clip != null && MonoSingleton<AudioSystem>.Instance.aroundBgm.clip.name.Equals(name));
        for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.BgmList.Length; i++)
        {
            if (MonoSingleton<AudioSystem>.Instance.BgmList[i].name.Equals(name) && !isBgmAlreadySet)
            {
                MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = MonoSingleton<AudioSystem>.Instance.defaultBgmVolume * MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume;
                MonoSingleton<AudioSystem>.Instance.aroundBgm.clip = MonoSingleton<AudioSystem>.Instance.BgmList[i];
            }
        }
    }

    /// <summary>
    /// Sets the source volume directly without changing mainBGMVolume. While MuteBGM is true the
    /// call is ignored.
    /// </summary>
    public static void ChangeBgmVolume(float newVolume)
    {
        if (MonoSingleton<AudioSystem>.Instance.Bgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.Bgm.volume = newVolume;
        }
    }

    public static void ChangeAroundBgmVolume(float newVolume)
    {
        if (MonoSingleton<AudioSystem>.Instance.aroundBgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = newVolume;
        }
    }

    /// <summary>
    /// Sets both the multiplier and the source volume to the recorded default, so a default of 0.8
    /// leaves mainBGMVolume at 0.8 and not at 1.
    /// </summary>
    public static void ResetVolumeToDefault()
    {
        if (MonoSingleton<AudioSystem>.Instance.Bgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.mainBGMVolume = MonoSingleton<AudioSystem>.Instance.Bgm.volume = MonoSingleton<AudioSystem>.Instance.defaultBgmVolume;
        }
        if (MonoSingleton<AudioSystem>.Instance.aroundBgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume = MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = MonoSingleton<AudioSystem>.Instance.defaultAroundBgmVolume;
        }
        if (MonoSingleton<AudioSystem>.Instance.MuteSE == false)
        {
            MonoSingleton<AudioSystem>.Instance.mainSEVolume = MonoSingleton<AudioSystem>.Instance.defaultSEVolume;
        }
    }

    public static void PlaySe(string name)
    {
        if (MonoSingleton<AudioSystem>.Instance.MuteSE) { return; }
        DoPlaySe(ref MonoSingleton<AudioSystem>.Instance.GameSe, name);
    }

    /// <summary>
    /// MuteSE is checked only when the delay is scheduled, not when the coroutine fires after it.
    /// </summary>
    public void PlaySeDelay(string name, float delay)
    {
        if (MuteSE) { return; }
        StartCoroutine(DelayPlaySe(name, delay));
    }

    IEnumerator DelayPlaySe(string name, float delay)
    {
        yield return new WaitForSeconds(delay);
        DoPlaySe(ref MonoSingleton<AudioSystem>.Instance.GameSe, name);
    }

    /// <summary>
    /// Picks the pool slot by a single scan. A source that is empty or idle becomes the candidate,
    /// and a later idle source replaces it. A playing source that already holds the named clip wins
    /// at once and ends the scan. For example, with slots [idle, playing "hit", idle], "hit"
    /// restarts slot 1, while "jump" gets slot 2 with a new clip.
    /// </summary>
    private static void DoPlaySe(ref AudioSource[] audioSources, string name)
    {
        int targetIndex = -1;
        for (int i = 0; i < audioSources.Length; i++)
        {
            // Step: 找出空的Audio
            if (audioSources[i].clip == null || ((audioSources[i].clip != null) && !audioSources[i].isPlaying))
            {
                targetIndex = i;
            }
            // Step: 找出有塞相同音檔且在播放的Audio
            else if (audioSources[i].clip.name.Equals(name))
            {
                targetIndex = i;
                break;
            }
        }
        // Step: 如果找不到剩餘Audio
        if (targetIndex < 0)
        {
            if (GameSetting.DebugMenuEnabled)
            {
                Debug.Log("!! Audio Not Empty !!");
            }
            return;
        }

        // A slot that already holds this clip is restarted from the beginning, and no second copy
        // is layered on top.
        if (audioSources[targetIndex].clip != null && audioSources[targetIndex].clip.name.Equals(name))
        {
            if (GameSetting.DebugMenuEnabled)
            {
                Debug.Log("Replay: " + name);
            }
            audioSources[targetIndex].Stop();
            audioSources[targetIndex].volume = 1.0f * MonoSingleton<AudioSystem>.Instance.mainSEVolume;
            audioSources[targetIndex].Play();
        }
        else
        {
            if (GameSetting.DebugMenuEnabled)
            {
                Debug.Log("Play: " + name);
            }
            // The clip is found by name in SeList. If no name matches, the chosen slot keeps its
            // old clip and nothing plays.
            for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.SeList.Length; i++)
            {
                if (MonoSingleton<AudioSystem>.Instance.SeList[i].name.Equals(name))
                {
                    audioSources[targetIndex].clip = MonoSingleton<AudioSystem>.Instance.SeList[i];
                    audioSources[targetIndex].volume = 1.0f * MonoSingleton<AudioSystem>.Instance.mainSEVolume;
                    audioSources[targetIndex].Play();
                }
            }
        }
    }

    /// <summary>
    /// Stops only the first GameSe source holding the named clip. AnimaSe is not searched.
    /// </summary>
    public static void StopSe(string name)
    {
        for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.GameSe.Length; i++)
        {
            if (MonoSingleton<AudioSystem>.Instance.GameSe[i].clip != null && MonoSingleton<AudioSystem>.Instance.GameSe[i].clip.name.Equals(name))
            {
                MonoSingleton<AudioSystem>.Instance.GameSe[i].Stop();
                return;
            }
        }
    }

    public static void PlayUiSe(string name)
    {
        if (MonoSingleton<AudioSystem>.Instance.MuteSE) { return; }
        DoPlaySe(ref MonoSingleton<AudioSystem>.Instance.AnimaSe, name);
    }

    /// <summary>
    /// Sets the mute property on every source and leaves the MuteBGM and MuteSE flags untouched.
    /// </summary>
    public static void SetMute(bool flag)
    {
        MonoSingleton<AudioSystem>.Instance.Bgm.mute = flag;
        MonoSingleton<AudioSystem>.Instance.aroundBgm.mute = flag;
        foreach (AudioSource source in MonoSingleton<AudioSystem>.Instance.GameSe)
        {
            source.mute = flag;
        }
        foreach (AudioSource source in MonoSingleton<AudioSystem>.Instance.AnimaSe)
        {
            source.mute = flag;
        }
    }

    public static void PlayBgm()
    {
        MonoSingleton<AudioSystem>.Instance.needPlay_ = true;
    }

    public static void PlayAroundBgm()
    {
        MonoSingleton<AudioSystem>.Instance.needPlayAroundBgm_ = true;
    }

    /// <summary>
    /// Stop rewinds the track, so the raised flag makes Update play it again from the start instead
    /// of resuming.
    /// </summary>
    public static void ReplayBgm()
    {
        MonoSingleton<AudioSystem>.Instance.Bgm.Stop();
        MonoSingleton<AudioSystem>.Instance.needPlay_ = true;
    }

    public static void ReplayAroundBgm()
    {
        MonoSingleton<AudioSystem>.Instance.aroundBgm.Stop();
        MonoSingleton<AudioSystem>.Instance.needPlayAroundBgm_ = true;
    }

    public static void StopBgm()
    {
        if (MonoSingleton<AudioSystem>.Instance != null)
        {
            MonoSingleton<AudioSystem>.Instance.needPlay_ = false;
        }
    }

	public static void StopAroundBgm()
    {
		if (MonoSingleton<AudioSystem>.Instance != null)
        {
            MonoSingleton<AudioSystem>.Instance.needPlayAroundBgm_ = false;
        }
    }

	/// <summary>
	/// Both sources are checked every frame, so a request takes effect on the next frame after it
	/// is made.
	/// </summary>
	void Update()
    {
		if (MuteBGM) { return; }
        CheckIsNeedPlayBgm(Bgm, needPlay_);
        CheckIsNeedPlayBgm(aroundBgm, needPlayAroundBgm_);
    }

	/// <summary>
	/// A play request with no clip assigned takes the else branch, so a playing source is paused.
	/// </summary>
	public void CheckIsNeedPlayBgm(AudioSource targetSource, bool playRequest)
    {
        if (targetSource == null) { return; }
        if (playRequest && targetSource.clip != null)
        {
            if (targetSource.isPlaying == false)
            {
                targetSource.Play();
            }
        }
        else
        {
            if (targetSource != null && targetSource.isPlaying == true)
            {
                targetSource.Pause();
            }
        }
    }
}
