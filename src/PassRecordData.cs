using System.Collections.Generic;

/// <summary>
/// 关卡存档: each shape of record keeps its pick-up dictionary under its own name.
/// </summary>
public abstract class PassRecordData
{
    public abstract Dictionary<int, bool> pickupDic();
}
