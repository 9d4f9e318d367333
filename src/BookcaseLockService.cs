/*
 * Runs the bookcase roller-lock window. On open it restores each roller from the shared
 * PassTwoService data, and each roller change reported through changeValue updates the current
 * values, saves them and tests them against endValues. A match only counts once the saved
 * door-open count is at least one. Success plays a sound, marks the lock solved, stops dragging,
 * plays the closing tween and opens a cabinet through the bookcase service. Every close fades the
 * Heidi sprite and shrinks the shown object before CloseShow runs, which is why OpenInit resets
 * scale and position each time.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 书架机关
/// </summary>
public class BookcaseLockService : ViewWindowService
{
    [Header("Private")]
    /// <summary>
    /// 显示物体
    /// </summary>
    public GameObject showObj;
    /// <summary>
    /// 赫蒂的显示
    /// </summary>
    public UISprite heidiSprite;
  
    /// <summary>
    /// 显示物体的初始位置
    /// </summary>
    public Vector3 showObjPos_begin;
    /// <summary>
    /// 滚轮锁
    /// </summary>
    public RollerLockService[] rollerLockServices;
    /// <summary>
    /// 结束的值
    /// </summary>
    public int[] endValues;
    /// <summary>
    /// 当前值
    /// </summary>
    int[] curValues;
    /// <summary>
    /// 数据
    /// </summary>
    PassTwoData data;


    /// <summary>
    /// 打开初始化
    /// </summary>
    protected override void OpenInit()
    {
        base.OpenInit();
        // State is read from the shared data on every open, so roller positions and the solved
        // flag carry over between openings.
        data = PassTwoService.instance.data;
        curValues = data.bookcaseLockValues;
        for (int a = 0; a < rollerLockServices.Length; a++)
        {
            // Rollers and curValues share indices, so the saved array needs at least as many
            // entries as there are rollers.
            rollerLockServices[a].init(curValues[a]);
        }
        if (data.isGameOver_bookcaseLock)
        {
            // A lock already solved reopens with every roller frozen.
            closeDrag();
        }
        setHeidiAlpha(0.5f);
        // setCloseShow leaves showObj at scale zero and at showObjPos_begin, so scale and position
        // are put back here before the window shows again.
        showObj.transform.localScale = new Vector3(1, 1, 1);
        showObj.transform.localPosition = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// 改变值
    /// </summary>
    /// <param name="_index"></param>
    public void changeValue(int _index)
    {
        // The roller at _index has already moved, so its curId is the value to store for that
        // slot.
        curValues[_index] = rollerLockServices[_index].curId;
        if (checkResult())//结束
        {
            GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_jiemiSuccess);
            data.isGameOver_bookcaseLock = true;
            closeDrag();
            // The 0.2 s delay lets the last roller movement be seen before the window shrinks
            // away.
            setCloseShow(0.2f);
            PassTwoService.instance.bookcaseService.autoOpenGuizi3();
        }
        // Runs on every change, solved or not, so a half-turned lock is kept for the next opening.
        recordValue();

    }
    /// <summary>
    /// 关闭拖动
    /// </summary>
    void closeDrag()
    {
        for (int a = 0; a < rollerLockServices.Length; a++)
        {
            rollerLockServices[a].closeDrag();
        }
    }
    /// <summary>
    /// 按下事件关闭
    /// </summary>
    protected override void SetPress()
    {
        setCloseShow(0.2f);
    }

  
    /// <summary>
    /// 记录数值
    /// </summary>
    void recordValue()
    {
        data.bookcaseLockValues = curValues;
    }
    /// <summary>
    /// 设置关闭页面显示
    /// </summary>
    /// <param name="_delayTime"></param>
    void setCloseShow(float _delayTime)
    {
        float alphaValue = 0.5f;
        // alphaValue is captured by both lambdas, so each tween step writes the new value and
        // OnUpdate pushes it to the Heidi sprite, going from 0.5 to 0 in 0.3 s.
        DOTween.To(() => alphaValue, x => alphaValue = x, 0f, 0.3f).SetDelay(_delayTime).SetEase(Ease.OutCubic).OnUpdate(() =>
        {
            setHeidiAlpha(alphaValue);
        });
        showObj.transform.DOLocalMove(showObjPos_begin, 0.3f).SetDelay(_delayTime).SetEase(Ease.OutCubic);
        // CloseShow is hooked only to the scale tween; the move and fade use the same delay and
        // length, so they all finish together.
        showObj.transform.DOScale(Vector3.zero,  0.3f).SetDelay(_delayTime).SetEase(Ease.OutCubic).OnComplete(() =>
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
    /// 是否成功
    /// </summary>
    /// <returns></returns>
    public bool checkResult()
    {
        // With openDoorCount at 0 this returns false even when every roller matches.
        if (data.openDoorCount < 1)
        {
            return false;
        }
        // Only the first endValues.Length slots are compared; for example endValues {3,1,4} and
        // curValues {3,1,4} with openDoorCount 1 gives true.
        for (int a = 0; a < endValues.Length; a++)
        {
            if (curValues[a] != endValues[a])
            {
                return false;
            }
        }
        return true;
    }
}
