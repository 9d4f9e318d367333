using System;
using UnityEngine;

/// <summary>
/// 桌面界面: the popup parent, the main view, level selection with one page per emotion, and the
/// top bar.
/// </summary>
[Serializable]
public class DeskUI
{
    public Transform mainTransform;
    public GameObject mainViewObj;
    public GameObject chosePassObj;
    public GameObject[] emotionPassObjs;
    public TopService topService;
}
