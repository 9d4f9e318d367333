using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 桌面服务: moves between the main view, level selection and the levels, and keeps the main data
/// in PlayerPrefs.
/// </summary>
public class DeskService : MonoBehaviour
{
    public static DeskService instance;
    public DeskUI deskUI = new DeskUI();
    [HideInInspector]
    public MainData mainData;

    const string mainDataKey = "mainData";

    void Awake()
    {
        instance = this;
        string json = PlayerPrefs.GetString(mainDataKey);
        mainData = json == "" ? new MainData() : JsonConvert.DeserializeObject<MainData>(json, PassManageService.jsonSettings);
    }

    public void saveMainData()
    {
        PlayerPrefs.SetString(mainDataKey, JsonConvert.SerializeObject(mainData));
    }

    /// <summary>
    /// 进入关卡
    /// </summary>
    public void enterPass(int _passId)
    {
        closeCurPass();
        mainData.curLeave = _passId;
        saveMainData();
        deskUI.mainViewObj.SetActive(false);
        deskUI.chosePassObj.SetActive(false);
        SceneService.instance.getPassManageService(_passId, true);
        deskUI.topService.openShow(1);
    }

    public void setPassToMainView()
    {
        closeCurPass();
        deskUI.chosePassObj.SetActive(false);
        deskUI.mainViewObj.SetActive(true);
        deskUI.topService.openShow(0);
    }

    public void setPassToChosePass(int _emotionID)
    {
        closeCurPass();
        mainData.emotionID = _emotionID;
        deskUI.mainViewObj.SetActive(false);
        deskUI.chosePassObj.SetActive(true);
        for (int a = 0; a < deskUI.emotionPassObjs.Length; a++)
        {
            deskUI.emotionPassObjs[a].SetActive(a == _emotionID);
        }
        deskUI.topService.openShow(0);
    }

    /// <summary>
    /// Erases every level's record, the main data and the bag, but not the sound settings.
    /// </summary>
    public void setNewGame()
    {
        InventoryManager.instance.clearItems();
        foreach (PassManageService pass in SceneService.instance.passManageServices)
        {
            pass.deleteRecordData();
        }
        PlayerPrefs.DeleteKey(mainDataKey);
        mainData = new MainData();
        setPassToMainView();
    }

    /// <summary>
    /// The level is closed, and so saved, before its record is erased.
    /// </summary>
    public void resetGameCurPass()
    {
        closeCurPass();
        SceneService.instance.getPassManageService(mainData.curLeave, false).deleteRecordData();
        enterPass(mainData.curLeave);
    }

    /// <summary>
    /// Marks the emotion chosen, unless it went further already, and shows its level selection.
    /// </summary>
    public void setEnterChoseRoom(int _emotionID)
    {
        if (mainData.emotionState[_emotionID] == 0)
        {
            mainData.emotionState[_emotionID] = 1;
        }
        saveMainData();
        setPassToChosePass(_emotionID);
    }

    /// <summary>
    /// 进入结局: levels 13 to 15.
    /// </summary>
    public void EnterEndPass(int _emotionID)
    {
        enterPass(13 + _emotionID);
    }

    /// <summary>
    /// Escape, which is also Android's back key, is the top bar's hotkey.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            deskUI.topService.checkHotKeyState();
        }
    }

    void closeCurPass()
    {
        if (PassManageService.instance_base != null)
        {
            PassManageService.instance_base.closePass();
        }
    }
}
