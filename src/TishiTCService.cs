/*
 * Message popup whose confirm button quits the application and whose cancel button closes the
 * window.
 */
using UnityEngine;

public class TishiTCService : PopupWindow_Puzzle
{
    public UILabel label;

    public void openWindows(string _content, bool _isAnimation = false)
    {
        this.label.text = _content;
        base.openWindows(null, _isAnimation, true, true);
    }

    public void buttonClick_queding()
    {
        Application.Quit();
    }

    public void buttonClick_quxiao()
    {
        this.closeWindows(true, true);
    }
}
