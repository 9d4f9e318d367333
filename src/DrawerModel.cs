using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抽屉模型: a click opens or shuts the drawer, then runs finishEvent.
/// </summary>
public class DrawerModel : MonoBehaviour
{
    public GameObject openObj;
    public GameObject closeObj;
    public List<EventDelegate> finishEvent = new List<EventDelegate>();
    [HideInInspector]
    public bool isOpen;

    public void init(bool _isOpen)
    {
        isOpen = _isOpen;
        openObj.SetActive(isOpen);
        closeObj.SetActive(!isOpen);
    }

    public void buttonClick_open()
    {
        init(!isOpen);
        EventDelegate.Execute(finishEvent);
    }
}
