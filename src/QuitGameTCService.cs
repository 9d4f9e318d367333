/*
 * Confirmation popup: confirm ends the application through Application.Quit, and cancel only
 * closes the window.
 */
using UnityEngine;

public class QuitGameTCService : PopupWindow_Puzzle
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
        // Application.Quit does nothing in the Unity editor, so the close call that follows still
        // hides the window there.
        Application.Quit();
        this.closeWindows(true, true);
    }

    public void buttonClick_quxiao()
    {
        this.closeWindows(true, true);
    }
}
