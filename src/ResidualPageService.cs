/*
 * Coordinates the torn-page board. It loads saved pages from PassTwoData and shows a model for
 * each page id 0 to 3 that has a saved entry. It adds a page when the matching prop, id 210 to
 * 213, is used successfully. While a page is pressed it draws at choseDepth and the unplaced pages
 * drop to normalDepth. On release the pressed page gets finishDepth if placed, otherwise
 * normalDepth, and the state is saved. Once four pages are in use and all are placed, the puzzle
 * is marked over. It also toggles the tablature objects and their saved flags.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 残页服务
/// </summary>
public class ResidualPageService : MonoBehaviour
{
    /// <summary>
    /// 选中时的层级
    /// </summary>
    public int choseDepth = 25;
    /// <summary>
    /// 普通层级
    /// </summary>
    public int normalDepth = 24;
    /// <summary>
    /// 行动后完成层级
    /// </summary>
    public int finishDepth = 23;
    /// <summary>
    /// 主物体
    /// </summary>
    public GameObject mainObj;
    /// <summary>
    /// 大桌服务
    /// </summary>
    public BigDeskService_passTwo bigDeskService;
    /// <summary>
    /// 关闭物体
    /// </summary>
    public GameObject closeTablatureObj;
    /// <summary>
    /// 张开物体
    /// </summary>
    public GameObject openTablatureObj;
    /// <summary>
    /// 曲谱物体
    /// </summary>
    public GameObject tablatureObj;
    /// <summary>
    /// 使用道具残页
    /// </summary>
    public PropUseButtonService useProp_residualPage;
    /// <summary>
    /// 残页模型
    /// </summary>
    public ResidualPageModel[] residualPageModels;
    /// <summary>
    /// 边缘位置
    /// </summary>
    public Transform[] edgePosTransforms;

    /// <summary>
    /// 数据
    /// </summary>
    PassTwoData data;

    /// <summary>
    /// 已使用的残页
    /// </summary>
    List<int> useResidualPageList = new List<int>();
    /// <summary>
    /// 残页
    /// </summary>
    Dictionary<int, ResidualPage> residualPageDic = new Dictionary<int, ResidualPage>();
    bool isGameOver = false;
    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="_data"></param>
    public void init(PassTwoData _data)
    {
        data = _data;
        // The saved dictionary is taken as the working one, so entries added later go into it.
        residualPageDic = data.residualPageTypeDic;
        useResidualPageList.Clear();
        // Only ids 0 to 3 are checked; an id counts as used once it has a saved entry.
        for (int a = 0; a < 4; a++)
        {
            if (residualPageDic.ContainsKey(a))
            {
                useResidualPageList.Add(a);
            }
        }
        // The use button is told how many pages are already in use.
        useProp_residualPage.init(useResidualPageList.Count);
        tablatureObj.SetActive(data.isUseTablature);
        closeTablatureObj.SetActive(!data.isOpenTablature);
        openTablatureObj.SetActive(data.isOpenTablature);
        mainObj.SetActive(true);

        for (int a = 0; a < residualPageModels.Length; a++)
        {
            // Models with no saved entry stay hidden until setUseResidualPage shows them.
            if (useResidualPageList.Contains(a))
            {
                residualPageModels[a].gameObject.SetActive(true);
                residualPageModels[a].init(residualPageDic[a], this);
            }
            else
            {
                residualPageModels[a].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置使用残页
    /// </summary>
    /// <param name="_id"></param>
    public void setUseResidualPage(int _id)
    {
        // The id is listed before setFirstShowPos runs, so later depth and ray passes include the
        // new page.
        useResidualPageList.Add(_id);
        residualPageModels[_id].gameObject.SetActive(true);
        // A new page starts at choseDepth, on top, placed at random between the two edge
        // transforms.
        residualPageModels[_id].setFirstShowPos(choseDepth,edgePosTransforms[0].localPosition,edgePosTransforms[1].localPosition,this);
    }
    /// <summary>
    /// 设置添加新模型
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_curResidualPage"></param>
    public void setAddNewModel(int _id,ResidualPage _curResidualPage)
    {
        residualPageDic.Add(_id, _curResidualPage);
    }
    /// <summary>
    /// 开始点击资料模型
    /// </summary>
    /// <param name="_curId"></param>
    public void beginClickResidualPage(int _curId)
    {
        // The pressed page goes on top; placed pages keep their finishDepth.
        residualPageDic[_curId].depth = choseDepth;
        for (int a = 0; a < useResidualPageList.Count; a++)
        {
            if (useResidualPageList[a] != _curId)
            {
                if (!residualPageDic[useResidualPageList[a]].isEndMove)
                {
                    residualPageDic[useResidualPageList[a]].depth = normalDepth;
                }
            }
            // Depth is reapplied to every page in use, including the pressed one.
            residualPageModels[useResidualPageList[a]].setSpriteDepth(residualPageDic[useResidualPageList[a]].depth);
        }
    }
    /// <summary>
    /// 离开资料移动模型
    /// </summary>
    /// <param name="_curId"></param>
    /// <param name="_curPos"></param>
    /// <param name="_isMoveEnd"></param>
    public void exitClickResidualPage(int _curId, Vector3 _curPos , bool _isMoveEnd)
    {
        for (int a = 0; a < useResidualPageList.Count; a++)
        {
            if (useResidualPageList[a] != _curId )
            {
                if (!residualPageDic[useResidualPageList[a]].isEndMove)
                {
                    residualPageDic[useResidualPageList[a]].depth = normalDepth;
                    // Unplaced pages other than the released one get their ray buttons opened
                    // again.
                    residualPageModels[useResidualPageList[a]].openRayButton();
                }
            }
        }
        residualPageDic[_curId].isEndMove = _isMoveEnd;
        residualPageDic[_curId].pos = _curPos;
        // Placed pages sink to finishDepth so loose pages draw over them.
        residualPageDic[_curId].depth = _isMoveEnd ? finishDepth : normalDepth;
        residualPageModels[_curId].setSpriteDepth(residualPageDic[_curId].depth);
        // Saving happens on every release, so even a partial drag is kept.
        recordValue();
        // The completion check runs only after a release that placed a page.
        if (_isMoveEnd && checkResult())
        {
            GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_jiemiSuccess);
            GuidanceNotesService.instance.play("真棒！这么快就找齐了所以碎片，以后得好好保护起来了");
            data.isGameOver_residualPage = true;
        }
    }
    /// <summary>
    /// 记录数值
    /// </summary>
    void recordValue()
    {
        data.residualPageTypeDic = residualPageDic;
    }
    /// <summary>
    /// 是否完成
    /// </summary>
    /// <returns></returns>
    bool checkResult()
    {
        // E.g. with pages 0 to 3 in use and three placed this returns false, and with fewer than
        // four in use it is always false.
        if (useResidualPageList.Count == 4)
        {
            for (int a = 0; a < 4; a++)
            {
                if (residualPageDic[useResidualPageList[a]].isEndMove == false)
                {
                    return false;
                }

            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 按钮点击打开曲谱
    /// </summary>
    public void buttonClick_openTablature()
    {
        openTablatureObj.SetActive(true);
        closeTablatureObj.SetActive(false);
        data.isOpenTablature = true;
    }
    /// <summary>
    /// 显示曲谱
    /// </summary>
    public void showTablature()
    {
        tablatureObj.SetActive(true);
        data.isUseTablature = true;
    }
    /// <summary>
    /// 使用物品残页失败
    /// </summary>
    public void finishEvent_useResidualPageFailure()
    {
        // The hint differs depending on whether any page has been added yet.
        if (useResidualPageList.Count == 0)
        {
            GuidanceNotesService.instance.play("这一页怎么不见了");
        }
        else
        {
            GuidanceNotesService.instance.play("还是不完整");
        }

    }
    /// <summary>
    /// 使用物体成功
    /// </summary>
    public void finishEvent_useResidualPageSuccess()
    {
        // Prop ids 210 to 213 map to page ids 0 to 3; any other id adds nothing.
        switch (useProp_residualPage.curUsePropId)
        {
            case 210:
                setUseResidualPage(0);
                break;
            case 211:
                setUseResidualPage(1);
                break;
            case 212:
                setUseResidualPage(2);
                break;
            case 213:
                setUseResidualPage(3);
                break;
        }
    }
    /// <summary>
    /// 关闭展示
    /// </summary>
    public void closeShow()
    {
        mainObj.SetActive(false);
    }
}
