using System;

/// <summary>
/// 道具
/// </summary>
[Serializable]
public class Inventory
{
    public int Id;
}
