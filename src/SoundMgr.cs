using UnityEngine;

/// <summary>
/// One source for music and one for sounds; both follow the OpenMusic setting.
/// </summary>
public class SoundMgr : SingletonMonoBehavior<SoundMgr>
{
    private AudioSource musicSource;
    private AudioSource soundSource;

    void Awake()
    {
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        soundSource = gameObject.AddComponent<AudioSource>();
        SetMusicVol(50, !Singleton<SettingsMgr>.Instance.OpenMusic);
        SetSoundVol(50, !Singleton<SettingsMgr>.Instance.OpenMusic);
    }

    /// <summary>
    /// Plays Resources "Sound/name" once.
    /// </summary>
    public void PlaySound(string name)
    {
        soundSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
    }

    /// <summary>
    /// volume runs from 0 to 100.
    /// </summary>
    public void SetMusicVol(int volume, bool mute)
    {
        musicSource.volume = volume / 100f;
        musicSource.mute = mute;
    }

    public void SetSoundVol(int volume, bool mute)
    {
        soundSource.volume = volume / 100f;
        soundSource.mute = mute;
    }
}
