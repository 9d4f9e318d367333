/*
 * An abstract base for hint-button text tables, whose subclasses return the text for a given
 * order.
 */
using UnityEngine;

/// <summary>
/// 提示按钮文字表
/// </summary>
public abstract class WYTishiDictoryTable : MonoBehaviour
{
    public abstract string getButtonContent(int order);
}
