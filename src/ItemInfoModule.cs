/*
 * Serializable item entry that the info panel shows once it is picked up.
 */
using System;

/// <summary>
/// 道具信息
/// </summary>
[Serializable]
public class ItemInfoModule
{
    /// <summary>
    /// Key in the level's pick-up dictionary and in the bag.
    /// </summary>
    public int id;
    public string name;
    public string text;
}
