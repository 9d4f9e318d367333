/*
 * A general level save record whose pickupDic returns its own dictionary of picked-up flags, keyed
 * by int.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 关卡数据
/// </summary>
[Serializable]
public class PassData : PassRecordData
{
    public Dictionary<int, bool> propHadPickupDic = new Dictionary<int, bool>();

    public override Dictionary<int, bool> pickupDic()
    {
        return propHadPickupDic;
    }
}
