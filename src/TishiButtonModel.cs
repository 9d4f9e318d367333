/*
 * Prompt button that closes its prompt when its number is -1. When a callback is set, it passes
 * the callback mark to that callback and then closes the prompt.
 */
using UnityEngine;

public class TishiButtonModel : WYTishiButtonModel
{

    public override void showButtonLabel(WYTishiTCService _tishiTCService, string _content, WYTishiButtonData data)
    {
        base.showButtonLabel(_tishiTCService, _content, data);
    }

    public override void clickButton()
    {
        if (tishiButtonData.buttonNumber == -1)
        {
            wTishiTCService.buttonClick_Close();
        }
        if (tishiButtonData.callBackHander != null)
        {
            tishiButtonData.callBackHander(tishiButtonData.callBackMark);
            wTishiTCService.buttonClick_Close();
        }
    }
}
