using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 滚轮锁: every stepDistance of vertical drag turns the roller one value, wrapping over valueCount,
/// and runs changeEvent.
/// </summary>
public class RollerLockService : MonoBehaviour
{
    public int index;
    public int valueCount = 10;
    public float stepDistance = 40f;
    public UILabel valueLabel;
    public List<EventDelegate> changeEvent = new List<EventDelegate>();
    [HideInInspector]
    public int curId;

    bool isCanDrag;
    float dragDistance;

    public void init(int _curId)
    {
        curId = _curId;
        isCanDrag = true;
        dragDistance = 0;
        showValue();
    }

    /// <summary>
    /// 关闭拖动
    /// </summary>
    public void closeDrag()
    {
        isCanDrag = false;
    }

    /// <summary>
    /// NGUI drag message.
    /// </summary>
    void OnDrag(Vector2 _delta)
    {
        if (!isCanDrag)
        {
            return;
        }
        dragDistance += _delta.y;
        if (Mathf.Abs(dragDistance) < stepDistance)
        {
            return;
        }
        curId = (curId + (dragDistance > 0 ? 1 : valueCount - 1)) % valueCount;
        dragDistance = 0;
        showValue();
        EventDelegate.Execute(changeEvent);
    }

    void showValue()
    {
        valueLabel.text = curId.ToString();
    }
}
