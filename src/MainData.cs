using System;
using System.Collections.Generic;

/// <summary>
/// 游戏主数据: the current level, the emotion, each emotion's progress and each level's state
/// (0 not done, 2 done).
/// </summary>
[Serializable]
public class MainData
{
    public int curLeave;
    public int emotionID;
    public int[] emotionState = new int[3];
    public Dictionary<int, int> passStateDic = new Dictionary<int, int>();

    public MainData()
    {
        for (int a = 1; a <= 21; a++)
        {
            passStateDic[a] = 0;
        }
    }
}
