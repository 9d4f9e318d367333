using System;

/// <summary>
/// 提示按钮数据: the button's number, and the callback run with its mark.
/// </summary>
[Serializable]
public class WYTishiButtonData
{
    public int buttonNumber;
    public Action<int> callBackHander;
    public int callBackMark;
}
