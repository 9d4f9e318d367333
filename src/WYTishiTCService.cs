/*
 * A hint dialog whose close button hides its mainObj but keeps the object itself.
 */
using UnityEngine;

/// <summary>
/// 提示对话框
/// </summary>
public class WYTishiTCService : MonoBehaviour
{
    public GameObject mainObj;

    public void buttonClick_Close()
    {
        mainObj.SetActive(false);
    }
}
