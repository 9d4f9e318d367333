using System;
using System.Collections.Generic;

/// <summary>
/// 第九关数据
/// </summary>
[Serializable]
public class Pass9Data : PassData
{
    /// <summary>
    /// 虫子所在的叶子: each insect starts on the first leaf of its own group.
    /// </summary>
    public int[] chongPoint = new int[] { 3, 6, 0 };
    public bool ischong;
    public bool ishehua;
    public bool isuse_908;
    public bool isuse_900;
    public bool isuse_906;
    public int useMgTime;
    /// <summary>
    /// 三个石桌转盘的角度: each starts one step off, so a new game opens unsolved.
    /// </summary>
    public int[] shizhuo = new int[] { -60, -72, -90 };
    public bool[] useFz = new bool[5];
    public int useHbTime;
    public bool useZzHb;
    public List<int> propList = new List<int>();
    public int yanshistate;
    public bool[] isuseEmotion = new bool[3];
}
