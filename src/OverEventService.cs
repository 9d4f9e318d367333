using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 结束事件: an event list that the scene wires and another service runs.
/// </summary>
public class OverEventService : MonoBehaviour
{
    public List<EventDelegate> overEvent = new List<EventDelegate>();

    public void playOverEvent()
    {
        EventDelegate.Execute(overEvent);
    }
}
