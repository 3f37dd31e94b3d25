/*
 * Plays background music through one AudioSource behind static methods. The constructor registers
 * the single instance, Start loads three clips and applies the user's music setting, and the
 * static calls then act on that instance's source, with Play unmuting it and Stop muting it.
 */
using UnityEngine;
using System;

/// <summary>
/// Background music manager.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{
    #region Singleton
    private static MusicManager _instance;

    public MusicManager()
    {
        if (MusicManager._instance != null)
        {
            // A second instance throws here, so only one MusicManager can be created.
            throw new TypeInitializationException(this.GetType().FullName, new Exception("MusicManager should have only one instance."));
        }
        MusicManager._instance = this;
    }

    #endregion

    private AudioSource _source;

    public static AudioClip MainBgClip;
    public static AudioClip PlayBgClip;
    public static AudioClip MiniGameBgClip;

    void Start()
    {
        MainBgClip = Res.AudioClips["bgmain"];
        PlayBgClip = Res.AudioClips["bgplay"];
        MiniGameBgClip = Res.AudioClips["bgminigame"];

        _source = GetComponent<AudioSource>();
        _source.clip = MainBgClip;
        // Mute is reset first, and then the user's IsMusic setting decides whether the main clip
        // plays or the source stays muted.
        _source.mute = false;
        if (UserModel.Instance.IsMusic)
        {
            UnMute();
            Play();
        }
        else
        {
            Mute();
        }
    }

    private static void CheckInstance()
    {
        if (MusicManager._instance == null)
        {
            // Mute, UnMute, Play and Stop all reach this check, so calling them before an instance
            // exists throws here.
            throw new Exception("MusicManager need instance first.");
        }
    }

    public static void Mute()
    {
        MusicManager.CheckInstance();

        MusicManager._instance._source.mute = true;
    }

    public static void UnMute()
    {
        MusicManager.CheckInstance();

        MusicManager._instance._source.mute = false;
    }

    public static void Play()
    {
        MusicManager.UnMute();

        // The isPlaying check stops a track that is already running from restarting at its
        // beginning.
        if (!MusicManager._instance._source.isPlaying)
        {
            MusicManager._instance._source.Play();
        }
    }

    public static void Stop()
    {
        MusicManager.Mute();

        if (MusicManager._instance._source.isPlaying)
        {
            MusicManager._instance._source.Stop();
        }
    }

    public static void ChangeMusic(AudioClip audioClip)
    {
        MusicManager._instance._source.clip = audioClip;
        // The new clip plays only when the user's music setting is on; otherwise it is just stored
        // on the source.
        if (UserModel.Instance.IsMusic)
        {
            MusicManager.Play();
        }
    }
}
