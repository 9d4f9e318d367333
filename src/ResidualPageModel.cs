/*
 * Lets one torn page be dragged inside a rectangle. When released within maxDis of endLPos, the
 * page snaps there and stops taking rays. Presses and releases are reported to
 * ResidualPageService, which orders depths and saves state. init restores a saved page.
 * setFirstShowPos instead places a newly added page at a random point kept away from its target
 * and registers it with the service. Every position change goes through moveObj's local position.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 残页模型
/// </summary>
public class ResidualPageModel : RayButtonService 
{
    /// <summary>
    /// 索引
    /// </summary>
    public int index;

    /// <summary>
    /// 碰撞器
    /// </summary>
    public PolygonCollider2D polygonCollider2D;

    /// <summary>
    /// 容差距离
    /// </summary>
    public float maxDis = 20f;
    /// <summary>
    /// 精灵
    /// </summary>
    public UISprite sprite;

    /// <summary>
    /// 名字
    /// </summary>
    public string nameStr;

    /// <summary>
    /// 移动物体
    /// </summary>
    public GameObject moveObj;

    /// <summary>
    /// 最终位置
    /// </summary>
    public Vector3 endLPos;

    /// <summary>
    /// 左下限制
    /// </summary>
    public Vector2 leftLimLPos;

    /// <summary>
    /// 右上限制
    /// </summary>
    public Vector2 rightLimLPos;

    /// <summary>
    /// 残页服务
    /// </summary>
   ResidualPageService residualPageService;

  /// <summary>
  /// Last drag position before clamping.
  /// </summary>
  Vector3 curLPos;
    /// <summary>
    /// Touch position at the start of the press; the drag offset is measured from it.
    /// </summary>
    Vector3 dragBeginV;
    /// <summary>
    /// moveObj's position at the start of the press, the base that the drag offset is added to.
    /// </summary>
    Vector3 moveObjBeginLPos;
    bool isMoveEnd = false;
    /// <summary>
    /// 初始化
    /// </summary>
    public void init(ResidualPage _residualPage,ResidualPageService _residualPageService)
    {
        residualPageService = _residualPageService;
        // A page saved as placed comes back snapped, with rays closed.
        isMoveEnd = _residualPage.isEndMove;
        setLocalPos(_residualPage.pos);
        setSpriteDepth(_residualPage.depth);
        if (_residualPage.isEndMove)
        {
            closeRayButton();
        }
        else
        {
            openRayButton();
        }
    }
    /// <summary>
    /// Places a page that has just been added: its position is random between the two limit corners
    /// and is pushed off the target if it lands too close. The page is then opened for dragging and
    /// a fresh record is handed to the service.
    /// </summary>
    public void setFirstShowPos(int _depth, Vector3 _limLeftV, Vector3 _limRightV,ResidualPageService _residualPageService)
    {
        if (residualPageService == null)
        {
            residualPageService = _residualPageService;
        }
        Vector3 pos = new Vector3(0, 0, 0);
        pos.x = UnityEngine.Random.Range(_limLeftV.x, _limRightV.x);
        pos.y = UnityEngine.Random.Range(_limLeftV.y, _limRightV.y);
        // The random position is applied first because checkEndPos measures from the live transform
        // position.
        setLocalPos(pos);
        // Pushing each axis away by maxDis leaves both offsets at least maxDis, so the page can't
        // start already solved; e.g. endLPos (0,0), maxDis 20 and random (5,-3) become (25,-23).
        if (checkEndPos())
        {
            if (pos.x <= endLPos.x)
            {
                pos.x = pos.x - maxDis;
            }
            else
            {
                pos.x = pos.x + maxDis;
            }
            if (pos.y <= endLPos.y)
            {
                pos.y = pos.y - maxDis;
            }
            else
            {
                pos.y = pos.y + maxDis;
            }
        }
        // Set again because the push may have changed pos.
        setLocalPos(pos);
        setSpriteDepth(_depth);
        openRayButton();
        isMoveEnd = false;
        ResidualPage curResidualPage = new ResidualPage();
        curResidualPage.depth = _depth;
        curResidualPage.pos = pos;
        curResidualPage.isEndMove = isMoveEnd;
        // The service adds this record under index, so a page id can be registered only once.
        residualPageService.setAddNewModel(index, curResidualPage);
    }
    /// <summary>
    /// 关闭射线按钮
    /// </summary>
    public override void closeRayButton()
    {
        base.closeRayButton();
        // The collider is switched with the ray button so a placed page can't be hit.
        polygonCollider2D.enabled = false;
    }
    /// <summary>
    /// 打开射线按钮
    /// </summary>
    public override void openRayButton()
    {
        base.openRayButton();
        polygonCollider2D.enabled = true;
    }
    /// <summary>
    /// 设置深度
    /// </summary>
    /// <param name="_depth"></param>
    public void setSpriteDepth(int _depth)
    {
        sprite.depth = _depth;
    }
    protected override void pressBeginEvent()
    {
        base.pressBeginEvent();
        // Only a hit whose name contains nameStr counts, so a press on another page doesn't move
        // this one.
        if (buttonHit.transform != null && buttonHit.transform.name.Contains(nameStr))
        {
            residualPageService.beginClickResidualPage(index);
            // Touch and object start are stored so pressDownEvent can move by the offset instead
            // of jumping to the finger.
            dragBeginV = touchPosition;
            moveObjBeginLPos = moveObj.transform.localPosition;
        }
    }
    protected override void pressDownEvent()
    {
        base.pressDownEvent();
        if (buttonHit.transform != null && buttonHit.transform.name.Contains(nameStr))
        {
            // E.g. start (10,0) with the touch moving from (100,50) to (130,40) gives (40,-10)
            // before clamping.
            curLPos = moveObjBeginLPos + (touchPosition - dragBeginV);
            setShowLPos(curLPos);
        }

    }
    protected override void releaseEvent()
    {
        base.releaseEvent();
        if (buttonHit.transform != null && buttonHit.transform.name.Contains(nameStr))
        {
            // A release within maxDis snaps the page to endLPos and freezes it.
            if (checkEndPos())
            {
                isMoveEnd = true;
                closeRayButton();
                setLocalPos(endLPos);
            }
            // The reported position is endLPos after a snap, otherwise the clamped drop point.
            residualPageService.exitClickResidualPage(index, moveObj.transform.localPosition, isMoveEnd);
        }
    }
    bool checkEndPos()
    {
        // The test is inclusive, so exactly maxDis still counts as placed.
        if (Vector3.Distance(moveObj.transform.localPosition, endLPos) <= maxDis)
        {
            return true;
        }
        return false;
    }
    void setShowLPos(Vector3 _curLPos)
    {
        // Each axis is clamped to the rectangle and z is set to 0; e.g. limits (-100,-50) to
        // (100,50) turn (130,-70) into (100,-50).
        if (_curLPos.x < leftLimLPos.x)
        {
            _curLPos = new Vector3(leftLimLPos.x, _curLPos.y, 0);
        }
        else if (_curLPos.x > rightLimLPos.x)
        {
            _curLPos = new Vector3(rightLimLPos.x, _curLPos.y, 0);
        }

        if (_curLPos.y < leftLimLPos.y)
        {
            _curLPos = new Vector3(_curLPos.x, leftLimLPos.y, 0);
        }
        else if (_curLPos.y > rightLimLPos.y)
        {
            _curLPos = new Vector3(_curLPos.x, rightLimLPos.y, 0);
        }
        setLocalPos(_curLPos);
    }
    void setLocalPos(Vector3 _curLPos)
    {
        moveObj.transform.localPosition = _curLPos;
    }
}
