using UnityEngine;

/// <summary>
/// 地支格子模型
/// </summary>
public class DizhiGeziModel : RayButtonService
{
    /// <summary>
    ///碰撞器
    /// </summary>
    public PolygonCollider2D polygonCollider2D;

    /// <summary>
    /// 索引  0-5
    /// </summary>
    public int index;
    /// <summary>
    /// 名字
    /// </summary>
    public string nameStr;

    /// <summary>
    /// 目标父物体
    /// </summary>
    public Transform targetParentTransform;
    /// <summary>
    /// 地支服务
    /// </summary>
    EarthlyBranchesService earthlyBranchesService;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_isOpenRay"></param>
    /// <param name="_earthlyBranchesService"></param>
    public void init(bool _isOpenRay, EarthlyBranchesService _earthlyBranchesService)
    {
        // When the cell is occupied it starts with its ray button off, so only empty cells accept
        // a branch.
        isOpenRaybutton = _isOpenRay;
        earthlyBranchesService = _earthlyBranchesService;
    }
    protected override void pressBeginEvent()
    {
        base.pressBeginEvent();
        // Reacts only to hits on objects whose name contains nameStr; the service ignores it when
        // no branch is selected.
        if (buttonHit.transform != null && buttonHit.transform.name.Contains(nameStr))
        {
            earthlyBranchesService.setChoseGezi(index);
        }
    }
}
