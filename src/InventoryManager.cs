using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包: the items picked up and the one the player has chosen.
/// </summary>
public class InventoryManager : MonoBehaviour
{
    public static InventoryManager instance;
    public List<InventoryItem> inventoryItemList = new List<InventoryItem>();
    public InventoryItem curChooseItem;

    void Awake()
    {
        instance = this;
    }

    public void addItem(int _id)
    {
        InventoryItem item = new InventoryItem();
        item.Inventory = new Inventory();
        item.Inventory.Id = _id;
        inventoryItemList.Add(item);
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
    }

    /// <summary>
    /// 选择道具
    /// </summary>
    public void chooseItem(int _index)
    {
        curChooseItem = inventoryItemList[_index];
    }
}
