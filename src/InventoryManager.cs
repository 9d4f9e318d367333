using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 背包: the items picked up and the one the player has chosen. The item ids are kept in
/// PlayerPrefs, written on each change and read when it wakes.
/// </summary>
public class InventoryManager : MonoBehaviour
{
    public static InventoryManager instance;
    public List<InventoryItem> inventoryItemList = new List<InventoryItem>();
    public InventoryItem curChooseItem;

    const string itemsKey = "inventoryItems";

    void Awake()
    {
        instance = this;
        foreach (int id in JsonConvert.DeserializeObject<List<int>>(PlayerPrefs.GetString(itemsKey, "[]")))
        {
            addItem(id);
        }
    }

    void saveItems()
    {
        PlayerPrefs.SetString(itemsKey, JsonConvert.SerializeObject(inventoryItemList.ConvertAll(x => x.Inventory.Id)));
    }

    public void addItem(int _id)
    {
        InventoryItem item = new InventoryItem();
        item.Inventory = new Inventory();
        item.Inventory.Id = _id;
        inventoryItemList.Add(item);
        saveItems();
    }

    /// <summary>
    /// Removing the chosen item also clears the choice.
    /// </summary>
    public void removeItem(int _id)
    {
        InventoryItem item = inventoryItemList.Find(x => x.Inventory.Id == _id);
        if (item == null)
        {
            return;
        }
        inventoryItemList.Remove(item);
        if (curChooseItem == item)
        {
            curChooseItem = null;
        }
        saveItems();
    }

    /// <summary>
    /// 清空背包
    /// </summary>
    public void clearItems()
    {
        inventoryItemList.Clear();
        curChooseItem = null;
        saveItems();
    }

    /// <summary>
    /// 选择道具
    /// </summary>
    public void chooseItem(int _index)
    {
        curChooseItem = inventoryItemList[_index];
    }
}
