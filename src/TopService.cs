/*
 * Top bar used both on the main screen and inside a level, chosen by a style value: 0 is the main
 * screen and 1 is a level. The style decides which menu and hint objects show, which reset message
 * and mode go to the new-game popup, and whether opening the menu locks level dragging. A private
 * flag tracks whether the drop-down menu is open. showMenu changes that flag together with the
 * menu object, so the hot-key handler can choose between closing the menu and leaving the level.
 */
using UnityEngine;

public class TopService : MonoBehaviour
{
    public GameObject mainObj;
    public GameObject menuObj;
    public GameObject menuObj_pass;
    public GameObject menuObj_main;
    public GameObject tishiObj;

    public GameObject toChosePassBtObj;

    public Transform jiantou;

    public GameObject quitBT;

    private bool isShowMenu;
    /// <summary>
    /// Starts at 1, so before openShow runs the bar behaves as the in-level style.
    /// </summary>
    private int settingStyle = 1;

    /// <summary>
    /// Resets the bar to its closed state each time: arrow unrotated, menu hidden and select-level
    /// button hidden. Only styles 0 and 1 turn on a menu; any other value leaves both menus and the
    /// hint object hidden.
    /// </summary>
    public void openShow(int _style)
    {
        settingStyle = _style;
        this.jiantou.eulerAngles = Vector3.zero;
        this.showMenu(false);
        this.menuObj_main.SetActive(settingStyle == 0);
        this.menuObj_pass.SetActive(settingStyle == 1);
        this.tishiObj.SetActive(settingStyle == 1);
        this.toChosePassBtObj.SetActive(false);
        if (_style == 0)
        {
            quitBT.SetActive(false);
            quitBT.SetActive(true);
        }
        this.mainObj.SetActive(true);
    }

    public void closShow()
    {
        this.mainObj.SetActive(false);
    }

    public void buttonClick_setting()
    {
        // The arrow turns 180 degrees while the menu is open and goes back to zero when the menu
        // closes.
        this.jiantou.eulerAngles = new Vector3(0.0f, 0.0f, 180f);
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        this.showMenu(true);
        this.checkSpecial(true);
    }

    public void buttonClick_close()
    {
        this.jiantou.eulerAngles = Vector3.zero;
        this.showMenu(false);
        this.checkSpecial(false);
    }

    public void buttonClick_sound()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        // The settings popup is fetched for the desk's main transform and opened without
        // animation.
        SceneService.instance.getSettingSoundTCService(DeskService.instance.deskUI.mainTransform).openWindows(null, false, true, true);
    }

    public void buttonClick_share()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        GuidanceNotesService.instance.play("分享：该功能暂时未开放！抱歉", true);
    }

    public void buttonClick_reset()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        // The style also becomes the popup's reset mode: 0 there restarts the whole game and 1
        // restarts only the current level, matching the two messages.
        if (settingStyle == 0)
        {
            TishiManageService.instance.getNewGameTCService().openWindows("你确信要重新开始游戏吗?这将擦除已有的游戏记录!", settingStyle, true);
        }
        else
        {
            TishiManageService.instance.getNewGameTCService().openWindows("你确信要重新开始游戏吗?这将擦除当前关卡已有的游戏记录!", settingStyle, true);
        }
    }

    public void buttonClick_quitGame()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        // Opens the shared quit confirmation; nothing else happens until the player confirms.
        TishiManageService.instance.getQuitGameTCService().openWindows("你确信要退出游戏吗?", settingStyle, true);
    }

    public void buttonClick_exit()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        // Levels up to 9, or any level in local test mode, return to the main view. From level 10
        // on, the player goes to level selection for the current emotionID. So curLeave 9 gives
        // the main view and 10 gives level selection.
        if (DeskService.instance.mainData.curLeave <= 9 || GameConfig.instance.isLocalLevelTest)
        {
            DeskService.instance.setPassToMainView();
        }
        else
        {
            DeskService.instance.setPassToChosePass(DeskService.instance.mainData.emotionID);
        }
    }

    public void buttonClick_about()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        GuidanceNotesService.instance.play("关于我们：该功能暂未开放！抱歉", true);
    }

    public void buttonClick_tishi()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_button, false, 1f);
        // Each level number reads the picked-up item dictionary of its own level service. That
        // service is not always the one whose name carries the number: level 2 uses Pass4Service
        // and level 4 uses PassTwoService. Values outside 1 to 21 show nothing.
        switch (DeskService.instance.mainData.curLeave)
        {
            case 1: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassOneService.instance.data.propHadPickupDic); break;
            case 2: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass4Service.instance.data.propHadPickupDic); break;
            case 3: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassThreeService.instance.data.propHadPickupDic); break;
            case 4: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassTwoService.instance.data.propHadPickupDic); break;
            case 5: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassFiveService.instance.data.propHadPickupDic); break;
            case 6: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass6_NewService.instance.data._propHandPicDic); break;
            case 7: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassSevenService.instance.data.propHadPickupDic); break;
            case 8: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassEightService.instance.data.propHadPickupDic); break;
            case 9: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass9Service.instance.data.propHadPickupDic); break;
            case 10: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass10Service_New.instance.data._propHandPicDic); break;
            case 11: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass11Service_New.instance.data._propHandPicDic); break;
            case 12: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass12Service_New.instance.data._propHandPicDic); break;
            case 13: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass13Service.instance.data.propHadPickupDic); break;
            case 14: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassJD1_Service_New.instance.data._propHandPicDic); break;
            case 15: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass15Service.instance.data.propHadPickupDic); break;
            case 16: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass16Service.instance.data.propHadPickupDic); break;
            case 17: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass17Service.instance.data.propHadPickupDic); break;
            case 18: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass18Service.instance.data.propHadPickupDic); break;
            // Level 19 keeps its dictionary one step deeper, inside dataInfo.
            case 19: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, Pass19Service.instance.data.dataInfo.propHadPickupDic); break;
            case 20: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassTL3_Service_New.instance.data._propHandPicDic); break;
            case 21: SceneService.instance.GetItemInfoCallOtherService().ShowItemInfoPal(PassManageService.instance_base._ItemInfoModules, PassTL4_Service_New.instance.data._propHandPicDic); break;
        }
    }

    public void buttonClick_toChosePass()
    {
        // Switches to level selection first, then saves the record of the level given by curLeave
        // through that level's manage service.
        DeskService.instance.setPassToChosePass(DeskService.instance.mainData.emotionID);
        SceneService.instance.getPassManageService(DeskService.instance.mainData.curLeave, false).saveRecordData();
    }

    /// <summary>
    /// Acts only in style 1: opening the menu passes false to ResetDragState and closing passes
    /// true, so dragging is off while the menu is shown.
    /// </summary>
    private void checkSpecial(bool _isOpen)
    {
        if (settingStyle == 1)
        {
            PassManageService.instance_base.ResetDragState(!_isOpen);//放开拖动
        }
    }

    /// <summary>
    /// With the menu open this only closes it. Otherwise it runs the same exit as the exit button,
    /// sound included.
    /// </summary>
    public void checkHotKeyState()
    {
        if (isShowMenu)
        {
            buttonClick_close();
        }
        else
        {
            buttonClick_exit();
        }
    }

    /// <summary>
    /// Change the flag and the menu object together here, since checkHotKeyState relies on the flag
    /// to know whether the menu is shown.
    /// </summary>
    private void showMenu(bool _isShow)
    {
        isShowMenu = _isShow;
        menuObj.SetActive(_isShow);
    }
}
