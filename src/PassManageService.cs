using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 关卡服务基类: the open level, its items, its pick-up dictionary, dragging and its saved record.
/// </summary>
public abstract class PassManageService : MonoBehaviour
{
    public static PassManageService instance_base;
    /// <summary>
    /// Lists and arrays in a record are replaced, not added to, when it is read back.
    /// </summary>
    public static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

    public int passId;
    public GameObject mainObj;
    public List<ItemInfoModule> _ItemInfoModules = new List<ItemInfoModule>();
    /// <summary>
    /// The dictionary held in the level's data.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, bool> propHadPickupDic;
    [HideInInspector]
    public bool isCanDrag = true;

    protected string recordKey
    {
        get { return "passRecord_" + passId; }
    }

    /// <summary>
    /// Reads the record, or starts new data, where every item is not picked yet.
    /// </summary>
    public void openPass()
    {
        instance_base = this;
        propHadPickupDic = readRecordData().pickupDic();
        foreach (ItemInfoModule item in _ItemInfoModules)
        {
            if (!propHadPickupDic.ContainsKey(item.id))
            {
                propHadPickupDic[item.id] = false;
            }
        }
        isCanDrag = true;
        mainObj.SetActive(true);
        initPass();
    }

    /// <summary>
    /// Brings the level's scene into the state of its data when it opens.
    /// </summary>
    protected virtual void initPass()
    {
    }

    /// <summary>
    /// Saves the record, so that a restarted game reads it back.
    /// </summary>
    public void closePass()
    {
        saveRecordData();
        mainObj.SetActive(false);
        instance_base = null;
    }

    /// <summary>
    /// 设置拖动状态
    /// </summary>
    public void ResetDragState(bool _isCanDrag)
    {
        isCanDrag = _isCanDrag;
    }

    public void useProp(int _propId)
    {
        InventoryManager.instance.removeItem(_propId);
    }

    protected abstract PassRecordData readRecordData();

    public abstract void saveRecordData();

    public abstract void deleteRecordData();
}
