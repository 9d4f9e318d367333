using UnityEngine;

/// <summary>
/// 游戏配置
/// </summary>
public class GameConfig : MonoBehaviour
{
    public static GameConfig instance;
    /// <summary>
    /// 本地关卡测试: exit always returns to the main view.
    /// </summary>
    public bool isLocalLevelTest;

    void Awake()
    {
        instance = this;
    }
}
