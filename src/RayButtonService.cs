using UnityEngine;

/// <summary>
/// 射线按钮: while open, and while the level allows dragging, each frame reads the mouse: a press
/// casts a ray and begins, holding drags, letting go releases.
/// </summary>
public class RayButtonService : MonoBehaviour
{
    protected bool isOpenRaybutton;
    protected RaycastHit2D buttonHit;
    protected Vector3 touchPosition;

    bool isPress;

    void Update()
    {
        if (!isOpenRaybutton || (PassManageService.instance_base != null && !PassManageService.instance_base.isCanDrag))
        {
            isPress = false;
            return;
        }
        touchPosition = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            isPress = true;
            buttonHit = Physics2D.Raycast(new Vector2(touchPosition.x, touchPosition.y), Vector2.zero);
            pressBeginEvent();
        }
        else if (isPress && Input.GetMouseButton(0))
        {
            pressDownEvent();
        }
        else if (isPress && Input.GetMouseButtonUp(0))
        {
            isPress = false;
            releaseEvent();
        }
    }

    protected virtual void pressBeginEvent()
    {
    }

    protected virtual void pressDownEvent()
    {
    }

    protected virtual void releaseEvent()
    {
    }

    public virtual void openRayButton()
    {
        isOpenRaybutton = true;
    }

    public virtual void closeRayButton()
    {
        isOpenRaybutton = false;
    }
}
