/// <summary>
/// 背包格子里的道具
/// </summary>
public class InventoryItem
{
    public Inventory Inventory;
}
