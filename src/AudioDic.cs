/*
 * A serializable table of the game's sound-effect clips, one AudioClip per effect, reached through
 * GameSoundManager.audioDic.
 */
using System;
using UnityEngine;

/// <summary>
/// 音效表
/// </summary>
[Serializable]
public class AudioDic
{
    public AudioClip audioClip_yx_button;
    public AudioClip audioClip_yx_click;
    public AudioClip audioClip_yx_isLocked;
    public AudioClip audioClip_yx_jiemiSuccess;
    public AudioClip audioClip_yx_useProp;
    public AudioClip audioClip_yx_usePropError;
}
