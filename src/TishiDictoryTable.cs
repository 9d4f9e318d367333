/*
 * Button caption table for prompts, reached through a static instance that Awake sets. Orders 0, 1
 * and 3 give 确定; -1 and every other order give 取消.
 */
using UnityEngine;

public class TishiDictoryTable : WYTishiDictoryTable
{
    public static TishiDictoryTable instance_Puzzle;

    public const int tishiButton_toMainView = 1;

    void Awake()
    {
        instance_Puzzle = this;
    }

    public override string getButtonContent(int order)
    {
        switch (order)
        {
            case -1:
                return "取消";
            case 0:
                return "确定";
            case tishiButton_toMainView:
                return "确定";
            case 3:
                return "确定";
            default:
                return "取消";
        }
    }
}
