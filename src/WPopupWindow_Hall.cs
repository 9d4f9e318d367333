using UnityEngine;

/// <summary>
/// 大厅弹窗基类
/// </summary>
public class WPopupWindow_Hall : MonoBehaviour
{
    public GameObject mainObj;
}
