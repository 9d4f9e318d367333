using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 道具信息面板: lists the name and text of each item the level has picked up.
/// </summary>
public class ItemInfoCallOtherService : MonoBehaviour
{
    public GameObject mainObj;
    public UILabel infoLabel;

    public void ShowItemInfoPal(List<ItemInfoModule> _itemInfoModules, Dictionary<int, bool> _propHadPickupDic)
    {
        List<string> lines = new List<string>();
        foreach (ItemInfoModule item in _itemInfoModules)
        {
            bool isPickUp;
            if (_propHadPickupDic.TryGetValue(item.id, out isPickUp) && isPickUp)
            {
                lines.Add(item.name + "：" + item.text);
            }
        }
        infoLabel.text = string.Join("\n", lines);
        mainObj.SetActive(true);
    }

    public void buttonClick_Close()
    {
        mainObj.SetActive(false);
    }
}
