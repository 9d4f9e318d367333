using UnityEngine;

/// <summary>
/// 提示按钮模型: keeps its dialog and data, and shows its label.
/// </summary>
public class WYTishiButtonModel : MonoBehaviour
{
    public UILabel label;
    protected WYTishiTCService wTishiTCService;
    protected WYTishiButtonData tishiButtonData;

    public virtual void showButtonLabel(WYTishiTCService tishiTCS, string tcN, WYTishiButtonData data)
    {
        wTishiTCService = tishiTCS;
        tishiButtonData = data;
        label.text = tcN;
    }

    public virtual void clickButton()
    {
    }
}
