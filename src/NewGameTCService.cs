/*
 * Confirmation popup for restarting. The caller supplies the text and a reset mode, and the
 * confirm button either restarts the whole game or only the current level, then closes the window.
 */
using UnityEngine;

public class NewGameTCService : PopupWindow_Puzzle
{
    public UILabel label;
    private int resetStyle;

    public void openWindows(string _content, int _resetStyle, bool _isAnimation = false)
    {
        this.label.text = _content;
        resetStyle = _resetStyle;
        base.openWindows(null, _isAnimation, true, true);
    }

    public void buttonClick_queding()
    {
        // Mode 0 means a full reset; every other value resets just the current level.
        if (resetStyle == 0)
        {
            //退回首页上，重置整个游戏
            YMMgr.instance.UMEvent("WHomeReset");
            DeskService.instance.setNewGame();
        }
        else
        {
            //关卡内重置当前关卡游戏
            YMMgr.instance.UMEvent("WPassReset");
            DeskService.instance.resetGameCurPass();
        }
        this.closeWindows(true, true);
    }

    public void buttonClick_quxiao()
    {
        this.closeWindows(true, true);
    }
}
