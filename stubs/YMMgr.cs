// Plain stand-in for the analytics service behind YMMgr.instance.UMEvent: it records and logs each
// event name; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public class YMMgr
{
    public static readonly YMMgr instance = new YMMgr();

    /// <summary>Every event name reported, in order.</summary>
    public readonly List<string> events = new List<string>();

    public void UMEvent(string eventId)
    {
        events.Add(eventId);
        Debug.Log("UMEvent: " + eventId);
    }
}
