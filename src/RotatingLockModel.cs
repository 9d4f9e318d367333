using UnityEngine;

/// <summary>
/// 旋转锁模型
/// </summary>
public class RotatingLockModel : MonoBehaviour
{
    /// <summary>
    /// 旋转物体
    /// </summary>
    public GameObject rotationObj;
    /// <summary>
    /// 按钮
    /// </summary>
    public UIButton button;
    /// <summary>
    /// 索引
    /// </summary>
    public int index;
    /// <summary>
    /// 旋转角度
    /// </summary>
    public Vector3[] rotationEulerAngles;
    /// <summary>
    /// 当前角度id
    /// </summary>
    int curEulerID;
    /// <summary>
    /// 旋转槽服务
    /// </summary>
    RotatingSlotGameService rotatingSlotGameService;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_curE"></param>
    /// <param name="_rotatingSlotGameS"></param>
    public void init(int _curE,RotatingSlotGameService _rotatingSlotGameS)
    {
        // The saved index must be inside rotationEulerAngles or setRotation throws.
        curEulerID = _curE;
        rotatingSlotGameService = _rotatingSlotGameS;
        button.enabled = true;
        setRotation();
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void closeButton()
    {
        button.enabled = false;
    }
    /// <summary>
    /// 扭转按压
    /// </summary>
    public void buttonClick_press()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_click);
        // The index wraps to 0 after the last angle, e.g. with 4 angles it cycles 0,1,2,3,0.
        curEulerID++;
        curEulerID %= rotationEulerAngles.Length;
        setRotation();
        // The service is told after the visual turn so its saved value matches what is shown.
        rotatingSlotGameService.setCurRotationID(index, curEulerID);
    }
    /// <summary>
    /// 设置旋转
    /// </summary>
    void setRotation()
    {
        rotationObj.transform.localEulerAngles = rotationEulerAngles[curEulerID];
    }
}
