using UnityEngine;

/// <summary>
/// 提示按钮模型: keeps its dialog and data, and shows its label.
/// </summary>
public class WYTishiButtonModel : MonoBehaviour
{
    public UILabel label;
    protected WYTishiTCService wTishiTCService;
    protected WYTishiButtonData tishiButtonData;

    public virtual void showButtonLabel(WYTishiTCService _tishiTCService, string _content, WYTishiButtonData data)
    {
        wTishiTCService = _tishiTCService;
        tishiButtonData = data;
        label.text = _content;
    }

    public virtual void clickButton()
    {
    }
}
