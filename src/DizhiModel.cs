using UnityEngine;

/// <summary>
/// 地支模型
/// </summary>
public class DizhiModel : MonoBehaviour
{
    /// <summary>
    /// 拉伸物体
    /// </summary>
    public GameObject scaleObj;
    /// <summary>
    /// 按钮
    /// </summary>
    public UIButton button;
    /// <summary>
    /// 索引 0-3
    /// </summary>
    public int index;

    /// <summary>
    /// 地支服务
    /// </summary>
    EarthlyBranchesService earthlyBranchesService;
    /// <summary>
    /// 是否被选中
    /// </summary>
    bool isChose;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_earthlyBranchesService"></param>
    public void init(EarthlyBranchesService _earthlyBranchesService)
    {
        earthlyBranchesService = _earthlyBranchesService;
        // Init always clears the selection and turns the button back on, even for a finished
        // puzzle.
        isChose = false;
        button.enabled = true;
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void closeButton()
    {
        button.enabled = false;
    }
    /// <summary>
    /// 按钮按下
    /// </summary>
    public void ButtonClick_press()
    {
        // Each press toggles selection; a selected branch is drawn 10% larger.
        isChose = !isChose;
        scaleObj.transform.localScale = isChose ? new Vector3(1.1f, 1.1f, 1.1f) : new Vector3(1, 1, 1);
        // The service deselects any other branch, so only one stays selected.
        earthlyBranchesService.setChoseDizhi(index, isChose);
    }
    /// <summary>
    /// 取消选中
    /// </summary>
    public void unChose()
    {
        isChose = false;
        scaleObj.transform.localScale = new Vector3(1, 1, 1);
    }
}
