/*
 * Level 19's save record keeps its pickups inside a nested PassData and returns that dictionary
 * from pickupDic.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 第19关数据
/// </summary>
[Serializable]
public class Pass19Data : PassRecordData
{
    public PassData dataInfo = new PassData();

    public override Dictionary<int, bool> pickupDic()
    {
        return dataInfo.propHadPickupDic;
    }
}
