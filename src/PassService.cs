using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A level with its own singleton and data type. The data is read from the record when the level
/// is first opened, and stays in memory until the record is deleted, which also takes the level's
/// items out of the bag.
/// </summary>
public abstract class PassService<TSelf, TData> : PassManageService
    where TSelf : PassService<TSelf, TData>
    where TData : PassRecordData, new()
{
    public static TSelf instance;
    [HideInInspector]
    public TData data;

    protected virtual void Awake()
    {
        instance = (TSelf)this;
    }

    protected override PassRecordData readRecordData()
    {
        if (data == null)
        {
            string json = PlayerPrefs.GetString(recordKey);
            data = json == "" ? new TData() : JsonConvert.DeserializeObject<TData>(json, jsonSettings);
        }
        return data;
    }

    public override void saveRecordData()
    {
        PlayerPrefs.SetString(recordKey, JsonConvert.SerializeObject(data));
    }

    public override void deleteRecordData()
    {
        PlayerPrefs.DeleteKey(recordKey);
        data = null;
        foreach (ItemInfoModule item in _ItemInfoModules)
        {
            InventoryManager.instance.removeItem(item.id);
        }
    }
}
