/*
 * Publishes the scene's pool service as instance on Awake and holds the pool for hint articles.
 */
using UnityEngine;

/// <summary>
/// 对象池服务
/// </summary>
public class ObjPoolService : MonoBehaviour
{
    public static ObjPoolService instance;
    public ObjPool tishiArticlesPool = new ObjPool();

    void Awake()
    {
        instance = this;
    }
}
