using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 道具使用按钮: a place where the chosen item can be used. It takes items while fewer than
/// usePropIds.Length have been used here; a matching item is used up and runs successEvent, any
/// other choice runs failureEvent.
/// </summary>
public class PropUseButtonService : MonoBehaviour
{
    public int[] usePropIds;
    public List<EventDelegate> successEvent = new List<EventDelegate>();
    public List<EventDelegate> failureEvent = new List<EventDelegate>();
    [HideInInspector]
    public int curUsePropId;

    int useCount;

    public void init(int _useCount)
    {
        useCount = _useCount;
    }

    public void buttonClick_useProp()
    {
        if (useCount >= usePropIds.Length)
        {
            return;
        }
        InventoryItem item = InventoryManager.instance.curChooseItem;
        if (item != null && Array.IndexOf(usePropIds, item.Inventory.Id) >= 0)
        {
            curUsePropId = item.Inventory.Id;
            PassManageService.instance_base.useProp(curUsePropId);
            useCount++;
            EventDelegate.Execute(successEvent);
        }
        else
        {
            EventDelegate.Execute(failureEvent);
        }
    }
}
