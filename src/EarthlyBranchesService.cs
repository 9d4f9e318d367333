using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地支柜
/// </summary>
public class EarthlyBranchesService : ViewWindowService
{
    [Header("private")]
    /// <summary>
    /// 显示物体
    /// </summary>
    public GameObject showObj;
    /// <summary>
    /// 赫蒂精灵
    /// </summary>
    public UISprite heidiSprite;
    /// <summary>
    /// 地支模型
    /// </summary>
    public DizhiModel[] dizhiModels;
    /// <summary>
    /// 地支格子模型
    /// </summary>
    public DizhiGeziModel[] dizhiGeziModel;
    /// <summary>
    /// 结束的值
    /// </summary>
    public int[] endValues;

    /// <summary>
    /// 数据
    /// </summary>
    PassThreeData data;
    /// <summary>
    /// 地支所在格子Id 
    /// </summary>
    int[] hxPosIdArr;
    /// <summary>
    /// 当前选中的地支
    /// </summary>
    int curChoseDizhiID;
    /// <summary>
    /// 结束动画
    /// </summary>
    Sequence seq_over;
    /// <summary>
    /// 重写打开显示
    /// </summary>
    protected override void OpenInit()
    {
        base.OpenInit();
        data = PassThreeService.instance.data;
        // hxPosIdArr is the saved array, so cell changes reach the save data directly.
        hxPosIdArr = data.hxSpPosIds;
        showObj.transform.localScale = new Vector3(1, 1, 1);
        setHeidiAlpha(0.5f);
        // -1 means no branch is selected.
        curChoseDizhiID = -1;
        posIdList.Clear();
        for (int a = 0; a < hxPosIdArr.Length; a++)
        {
            dizhiModels[a].init(this);
            if (data.isGameOver_dzq)
            {
                // A solved cabinet stays locked when it is opened again.
                dizhiModels[a].closeButton();
            }
            posIdList.Add(hxPosIdArr[a]);
            // Each branch is placed in its saved cell; dizhiModels must cover every entry in the
            // saved array.
            setDizhiParent(a);
        }
        for (int a = 0; a < dizhiGeziModel.Length; a++)
        {
            // Occupied cells, and all cells of a solved cabinet, start closed to the ray; empty ones open.
            if (posIdList.Contains(a) || data.isGameOver_dzq)
            {
                dizhiGeziModel[a].init(false, this);
            }
            else
            {
                dizhiGeziModel[a].init(true, this);
            }
        }
    }
    /// <summary>
    /// 设置选中的地支
    /// </summary>
    /// <param name="_dzID"></param>
    /// <param name="_isChose"></param>
    public void setChoseDizhi(int _dzID, bool _isChose)
    {
        if (curChoseDizhiID != -1)
        {
            if (_dzID != curChoseDizhiID)
            {
                // Selecting a different branch clears the old one so only one is selected.
                dizhiModels[curChoseDizhiID].unChose();
            }
        }
        // Toggling the same branch off sets the selection back to -1.
        curChoseDizhiID = _isChose ? _dzID : -1;
    }
    /// <summary>
    /// 设置选中的格子
    /// </summary>
    /// <param name="_gzID"></param>
    public void setChoseGezi(int _gzID)
    {
        if (curChoseDizhiID == -1)
        {//未选中地支时不做操作
            return;
        }
        // The old cell is freed before the move and the new cell is closed, so each branch holds
        // exactly one cell.
        dizhiGeziModel[hxPosIdArr[curChoseDizhiID]].openRayButton();
        hxPosIdArr[curChoseDizhiID] = _gzID;
        dizhiGeziModel[_gzID].closeRayButton();
        setDizhiParent(curChoseDizhiID);
        // The selection is cleared after one move, so the player must pick a branch again for the
        // next.
        curChoseDizhiID = -1;
        recordValue();
        if (checkResult())//结束
        {
            overMiniGame();
        }
    }
    /// <summary>
    /// 结束小游戏
    /// </summary>
    void overMiniGame()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_jiemiSuccess);
        for (int a = 0; a < dizhiGeziModel.Length; a++)
        {
            dizhiGeziModel[a].closeRayButton();
        }
        for (int a = 0; a < dizhiModels.Length; a++)
        {
            dizhiModels[a].closeButton();
        }
        data.isGameOver_dzq = true;
        // Everything is locked and the result saved before the closing animation starts.
        PassThreeService.instance.finishiYiguiJiemi(1);
        float alphaValue = 0.5f;
        DOTween.To(() => alphaValue, x => alphaValue = x, 0f, 0.5f).SetDelay(0.8f).SetEase(Ease.OutCubic).OnUpdate(() =>
        {
            setHeidiAlpha(alphaValue);
        });
        // Alpha starts fading at 0.8 seconds and scale at 1 second; the view closes when the scale
        // tween ends.
        showObj.transform.DOScale(Vector3.zero, 0.5f).SetDelay(1f).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            CloseShow(true);
        });
    }
    /// <summary>
    /// 设置赫蒂透明度
    /// </summary>
    /// <param name="_value"></param>
    void setHeidiAlpha(float _value)
    {
        heidiSprite.alpha = _value;
    }
    /// <summary>
    /// 记录数据
    /// </summary>
    void recordValue()
    {
        data.hxSpPosIds = hxPosIdArr;
    }
    /// <summary>
    /// 是否成功
    /// </summary>
    /// <returns></returns>
    bool checkResult()
    {
        for (int a = 0; a < hxPosIdArr.Length; a++)
        {
            if (hxPosIdArr[a] != endValues[a])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 设置地支父物体
    /// </summary>
    /// <param name="_dzID"></param>
    void setDizhiParent(int _dzID)
    {
        // Reparenting under the cell's anchor with zero local position centres the branch in that
        // cell.
        dizhiModels[_dzID].transform.parent = dizhiGeziModel[hxPosIdArr[_dzID]].targetParentTransform;
        dizhiModels[_dzID].transform.localPosition = Vector3.zero;
        dizhiModels[_dzID].unChose();
    }
    /// <summary>
    /// 已占用的格子id
    /// </summary>
    List<int> posIdList = new List<int>();
}
