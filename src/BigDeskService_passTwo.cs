using UnityEngine;

/// <summary>
/// 大桌服务
/// </summary>
public class BigDeskService_passTwo : MonoBehaviour
{
}
