using UnityEngine;

/// <summary>
/// 页面基类: a close-up view inside a level. OpenShow shows mainObj over the view that was open, and
/// closing it can return to that view.
/// </summary>
public class ViewWindowService : MonoBehaviour
{
    /// <summary>
    /// 当前打开的页面
    /// </summary>
    static ViewWindowService curView;

    public GameObject mainObj;
    /// <summary>
    /// 返回的页面
    /// </summary>
    protected ViewWindowService lastView;

    /// <summary>
    /// The view to return to is _lastView, or the view that was open when it is null.
    /// </summary>
    public void OpenShow(ViewWindowService _lastView, bool _isAnimation, bool _isHideLastView)
    {
        lastView = _lastView != null ? _lastView : curView;
        if (lastView == this)
        {
            lastView = null;
        }
        if (_isHideLastView && lastView != null)
        {
            lastView.mainObj.SetActive(false);
        }
        curView = this;
        mainObj.SetActive(true);
        OpenInit();
    }

    protected virtual void OpenInit()
    {
    }

    public virtual void CloseShow(bool isReturnToLastView)
    {
        mainObj.SetActive(false);
        curView = null;
        if (isReturnToLastView && lastView != null)
        {
            lastView.mainObj.SetActive(true);
            curView = lastView;
        }
    }

    public virtual void ChangeView_close()
    {
        CloseShow(true);
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void ButtonClick_Close()
    {
        ChangeView_close();
    }

    /// <summary>
    /// 按下背景关闭
    /// </summary>
    protected virtual void SetPress()
    {
        ChangeView_close();
    }

    /// <summary>
    /// NGUI press message from the view's background collider.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            SetPress();
        }
    }
}
