using System;

/// <summary>
/// 第三关数据
/// </summary>
[Serializable]
public class PassThreeData : PassData
{
    public bool isGameOver;
    /// <summary>
    /// 地支所在格子: one distinct cell per branch.
    /// </summary>
    public int[] hxSpPosIds = new int[] { 0, 1, 2, 3 };
    public bool isGameOver_dzq;
    public int[] rotatingLockRIDs = new int[4];
    public bool isGameOver_rLock;
}
