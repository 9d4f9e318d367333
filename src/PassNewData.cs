/*
 * A level save record whose pickupDic returns its own _propHandPicDic, a dictionary of flags keyed
 * by int.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 新版关卡数据
/// </summary>
[Serializable]
public class PassNewData : PassRecordData
{
    public Dictionary<int, bool> _propHandPicDic = new Dictionary<int, bool>();

    public override Dictionary<int, bool> pickupDic()
    {
        return _propHandPicDic;
    }
}
