using UnityEngine;

/// <summary>
/// 书柜: the cabinet doors of the study. Each opening counts in data.openDoorCount, which the
/// bookcase lock needs before it can be solved.
/// </summary>
public class BookcaseService : MonoBehaviour
{
    public GameObject[] guiziOpenObjs;
    public GameObject[] guiziCloseObjs;

    /// <summary>
    /// 打开柜门
    /// </summary>
    public void buttonClick_openGuizi(int _id)
    {
        setGuiziOpen(_id, true);
        PassTwoService.instance.data.openDoorCount++;
    }

    /// <summary>
    /// 书架机关解开后自动打开柜子3
    /// </summary>
    public void autoOpenGuizi3()
    {
        setGuiziOpen(3, true);
    }

    public void setGuiziOpen(int _id, bool _isOpen)
    {
        guiziOpenObjs[_id].SetActive(_isOpen);
        guiziCloseObjs[_id].SetActive(!_isOpen);
    }
}
