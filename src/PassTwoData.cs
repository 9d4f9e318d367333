/*
 * Save record for the study level. It adds to PassData's pickups the state of the bookcase lock,
 * the drawers, the door openings, the torn pages and the tablature.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 书房关卡数据
/// </summary>
[Serializable]
public class PassTwoData : PassData
{
    public int[] bookcaseLockValues = new int[4];
    public bool isGameOver_bookcaseLock;
    /// <summary>
    /// 柜门打开次数
    /// </summary>
    public int openDoorCount;
    /// <summary>
    /// Both entries start out true.
    /// </summary>
    public bool[] isLockDrawArr = new bool[] { true, true };
    public bool[] isOpenDrawersArr = new bool[4];
    public Dictionary<int, ResidualPage> residualPageTypeDic = new Dictionary<int, ResidualPage>();
    public bool isUseTablature;
    public bool isOpenTablature;
    public bool isGameOver_residualPage;
}
