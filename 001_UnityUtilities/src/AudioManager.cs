using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour {
    // 预加载的文件路径
    private const string AudioPath = "Audios/";

    private static AudioManager _instance;
    private AudioSource _source;
    private Dictionary<string, AudioClip> _audioCache;

    /// <summary>
    /// The first constructed instance registers itself for all static calls; any later construction
    /// throws while it lives.
    /// </summary>
    public AudioManager() {
        if (_instance != null) {
            throw new TypeInitializationException(GetType().FullName, new Exception("AudioManager should have only one instance."));
        } else {
            _instance = this;
            _audioCache = new Dictionary<string, AudioClip>();
        }
    }

    private static void CheckInstance() {
        if (_instance == null) {
            throw new Exception("Audio Manager need instance first.");
        }
    }

    /// <summary>
    /// The source is set only here, so the static calls need Start to have run first.
    /// </summary>
    private void Start() {
        _source = GetComponent<AudioSource>();
    }

    // The destroyed manager lets go of the static calls, so a new one can take them.
    private void OnDestroy() {
        if (_instance == this) {
            _instance = null;
        }
    }

    public static void Mute() {
        CheckInstance();
        _instance._source.mute = true;
    }

    public static void UnMute() {
        CheckInstance();
        _instance._source.mute = false;
    }

    // 预先加载音频文件
    public static void PreLoad(params string[] audios) {
        CheckInstance();
        for (var i = 0; i < audios.Length; i++) {
            // Indexing overwrites, so a repeated name just reloads; for example "jump" loads
            // "Audios/jump".
            _instance._audioCache[audios[i]] = Resources.Load<AudioClip>(AudioPath + audios[i]);
        }
    }

    // Source播放
    public static void Play(string audio) {
        // Only a preloaded name plays, and the source is given that clip first.
        if (_instance._audioCache.ContainsKey(audio)) {
            _instance._source.clip = _instance._audioCache[audio];
            _instance._source.Play();
        }
    }

    // Source停止
    public static void Stop(string audio) {
        if (_instance._audioCache.ContainsKey(audio)) {
            _instance._source.Stop();
        }
    }

    // 播放一次音频
    public static void PlayOnShoot(string audio, float volume = 1) {
        // A clip loads on first use and is then reused from the cache.
        if (!_instance._audioCache.ContainsKey(audio)) {
            _instance._audioCache[audio] = Resources.Load<AudioClip>(AudioPath + audio);
        }
        _instance._source.PlayOneShot(_instance._audioCache[audio], volume);
    }

    // 播放一次音频
    public static void PlayOnShoot(AudioClip audioClip, float volume = 1) {
        _instance._source.PlayOneShot(audioClip, volume);
    }

}
