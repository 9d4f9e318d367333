/*
 * Keeps one sound manager for the scene. Awake publishes it as instance, reads both volumes from
 * PlayerPrefs with 1 as the default and applies the music volume, so musicSource and soundSource
 * must be assigned before it runs. The setters store each new value back, so the next Awake reads
 * it.
 */
using UnityEngine;

/// <summary>
/// 声音管理: the music and sound volumes are kept in PlayerPrefs; sounds play at soundVolume times the
/// volume asked for.
/// </summary>
public class GameSoundManager : MonoBehaviour
{
    public static GameSoundManager instance;
    public AudioDic audioDic = new AudioDic();
    public AudioSource musicSource;
    public AudioSource soundSource;
    [HideInInspector]
    public float musicVolume;
    [HideInInspector]
    public float soundVolume;

    const string musicVolumeKey = "musicVolume";
    const string soundVolumeKey = "soundVolume";

    void Awake()
    {
        instance = this;
        musicVolume = PlayerPrefs.GetFloat(musicVolumeKey, 1f);
        soundVolume = PlayerPrefs.GetFloat(soundVolumeKey, 1f);
        musicSource.volume = musicVolume;
    }

    public void playOneShot(AudioClip _clip, bool _flag = false, float _volume = 1f)
    {
        soundSource.PlayOneShot(_clip, soundVolume * _volume);
    }

    public void setNewVolume_music(float _value)
    {
        musicVolume = _value;
        musicSource.volume = _value;
        PlayerPrefs.SetFloat(musicVolumeKey, _value);
    }

    public void setNewVolume_sound(float _value)
    {
        // The sound source itself is left unchanged; the new volume takes effect from the next
        // playOneShot.
        soundVolume = _value;
        PlayerPrefs.SetFloat(soundVolumeKey, _value);
    }
}
