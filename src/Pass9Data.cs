using System;
using System.Collections.Generic;

/// <summary>
/// 第九关数据
/// </summary>
[Serializable]
public class Pass9Data : PassData
{
    public int[] chongPoint = new int[3];
    public bool ischong;
    public bool ishehua;
    public bool isuse_908;
    public bool isuse_900;
    public bool isuse_906;
    public int useMgTime;
    /// <summary>
    /// 三个石桌转盘的角度
    /// </summary>
    public int[] shizhuo = new int[3];
    public bool[] useFz = new bool[5];
    public int useHbTime;
    public bool useZzHb;
    public List<int> propList = new List<int>();
    public int yanshistate;
    public bool[] isuseEmotion = new bool[3];
}
