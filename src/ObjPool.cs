using System;
using UnityEngine;

/// <summary>
/// 对象池: hands out a new instance of its prefab.
/// </summary>
[Serializable]
public class ObjPool
{
    public Component prefab;

    public Component wInstantiate()
    {
        return UnityEngine.Object.Instantiate(prefab);
    }
}
