/*
 * Runs the desk cabinet window. On open it restores each prop button's pickup state, each drawer's
 * open state and each use button's lock state from PassTwoService data, and it hides the key
 * sprites. A successful key use shows that key's sprite and fades it out after 0.3 s. It then
 * unlocks the matching entry, saves it and opens a drawer. A failed use plays a locked sound and a
 * hint. Drawers report back through finishEvent_openDrawer so their open state is saved.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 办公桌柜子
/// </summary>
public class CabinetService : ViewWindowService
{
    [Header("Private")]

    /// <summary>
    /// 抽屉模型
    /// </summary>
    public DrawerModel[] drawerModels;
    /// <summary>
    /// 物品使用按钮
    /// </summary>
    public PropUseButtonService[] propUseBtService;
    /// <summary>
    /// 物品按钮
    /// </summary>
    public PropButtonService[] propBtServices;
    /// <summary>
    /// 抽屉钥匙
    /// </summary>
    public UISprite[] drawerKeySprites;

    /// <summary>
    /// 数据
    /// </summary>
    PassTwoData passTwoData;

    /// <summary>
    /// 是否锁上
    /// </summary>
    bool[] isLockArr;

    /// <summary>
    /// 打开页面
    /// </summary>
    protected override void OpenInit()
    {
        base.OpenInit();
        passTwoData = PassTwoService.instance.data;
        isLockArr = passTwoData.isLockDrawArr;
        for (int a = 0; a < propBtServices.Length; a++)
        {
            // Pickup state is looked up by each button's propId, so every propId here must be
            // present in propHadPickupDic.
            propBtServices[a].init(passTwoData.propHadPickupDic[propBtServices[a].propId]);
        }
        for (int a = 0; a < drawerModels.Length; a++)
        {
            // Drawers map to isOpenDrawersArr by position, so the saved array must be at least as
            // long as drawerModels.
            drawerModels[a].init(passTwoData.isOpenDrawersArr[a]);
        }
        for (int a = 0; a < propUseBtService.Length; a++)
        {
            // The use button at index a reads lock entry a, getting 0 while locked and 1 once
            // unlocked.
            if (isLockArr[a])
            {
                propUseBtService[a].init(0);
            }
            else
            {
                propUseBtService[a].init(1);
            }
        }

        for (int i = 0; i < drawerKeySprites.Length; i++)
        {
            // Key sprites stay hidden until a key is used.
            drawerKeySprites[i].alpha = 0;
        }
    }
    /// <summary>
    /// 完成一次打开抽屉
    /// </summary>
    /// <param name="_drawerId"></param>
    public void finishEvent_openDrawer(int _drawerId)
    {
        // The drawer's own isOpen flag is copied, so the saved value follows whatever state the
        // drawer ended in.
        passTwoData.isOpenDrawersArr[_drawerId] = drawerModels[_drawerId].isOpen;
    }

    /// <summary>
    /// 成功使用道具
    /// </summary>
    /// <param name="_id"></param>
    public void finishEvent_successUseProp(int _id)
    {
        // The sprite shows fully at once, waits 0.3 s, then fades to 0 over 0.2 s; the captured
        // fValue carries each step to the sprite.
        float fValue = 1;
        drawerKeySprites[_id].alpha = fValue;
        DOTween.To(() => fValue, x => fValue = x, 0, 0.2f).SetDelay(0.3f).OnUpdate(() =>
        {
            drawerKeySprites[_id].alpha = fValue;
        }).OnComplete(() =>
         {
            // Unlocking waits until the fade has finished.
            overAnimation_useKey(_id);
         });
    }
    /// <summary>
    /// 结束使用钥匙动画
    /// </summary>
    void overAnimation_useKey(int _keyId)
    {
        drawerKeySprites[_keyId].alpha = 0;
        isLockArr[_keyId] = false;
        // The saved lock array is written too, so the drawer stays unlocked on later openings.
        passTwoData.isLockDrawArr[_keyId] = isLockArr[_keyId];
        // Key 1 opens drawer 3 and any other key id opens drawer 2.
        if (_keyId == 1)
        {
            drawerModels[3].buttonClick_open();
        }
        else
        {
            drawerModels[2].buttonClick_open();
        }
    }
    /// <summary>
    /// 使用物体失败
    /// </summary>
    public void finishEvent_failureUseProp()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_isLocked);
        GuidanceNotesService.instance.play("被锁上了");
    }
}
