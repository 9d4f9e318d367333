/*
 * Saved state of one torn page: position, placed flag and depth.
 */
using System;
using UnityEngine;

/// <summary>
/// 残页数据
/// </summary>
[Serializable]
public class ResidualPage
{
   public Vector3 pos;
    public bool isEndMove;
    public int depth;
}
