/*
 * Tray prop button that overrides the click. When isCanPick is false the click is ignored;
 * otherwise the button is disabled and the pickup animation either plays or is finished at once.
 * tishiTuopan takes one hint object from the shared pool the first time, parents it under
 * tishiTransform_Tuopan and reuses it for later hints.
 */
using UnityEngine;

/// <summary>
/// 托盘道具按钮
/// </summary>
public class TuopanService : PropButtonService
{
    /// <summary>
    /// 提示物体
    /// </summary>
    public Transform tishiTransform_Tuopan;
    /// <summary>
    /// 提示动画
    /// </summary>
    TishiAnimation_Articles tishiAnimation_Tuopan;
    /// <summary>
    /// 按钮点击
    /// </summary>
    public override void buttonClick_click()
    {
        if (isCanPick == false)
        {
            return;
        }
        // The button is disabled before either branch, and this method doesn't enable it again.
        button.enabled = false;
        if (isPlayAnimation)
        {
            playAnimation();
        }
        else
        {
            overAnimation();
        }
    }
    /// <summary>
    /// 提示
    /// </summary>
    /// <param name="_content"></param>
    void tishiTuopan(string _content)
    {
        // The pooled hint is fetched only once and then just re-initialised with new text.
        if (tishiAnimation_Tuopan == null)
        {
            tishiAnimation_Tuopan = ObjPoolService.instance.tishiArticlesPool.wInstantiate() as TishiAnimation_Articles;
            tishiAnimation_Tuopan.transform.parent = tishiTransform_Tuopan;
            tishiAnimation_Tuopan.transform.localPosition = new Vector3(0, 0, 0);
            tishiAnimation_Tuopan.transform.localScale = new Vector3(1, 1, 1);
        }
        tishiAnimation_Tuopan.init(_content);
    }
}
