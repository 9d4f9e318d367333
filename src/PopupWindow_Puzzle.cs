using UnityEngine;

/// <summary>
/// 弹窗基类: a popup built from a prefab; closing with _isDestroy destroys it, so its owner builds a
/// new one on the next request.
/// </summary>
public class PopupWindow_Puzzle : MonoBehaviour
{
    public GameObject mainObj;

    public void openWindows(object _param, bool _isAnimation, bool _flag1, bool _flag2)
    {
        mainObj.SetActive(true);
        openInit();
    }

    protected virtual void openInit()
    {
    }

    protected void closeWindows(bool _isAnimation, bool _isDestroy)
    {
        mainObj.SetActive(false);
        if (_isDestroy)
        {
            Destroy(gameObject);
        }
    }

    public virtual void buttonClick_Close()
    {
        closeWindows(true, true);
    }
}
