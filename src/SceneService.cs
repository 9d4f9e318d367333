using UnityEngine;

/// <summary>
/// 场景服务: the sound settings popup, the item hint panel and the levels of the scene.
/// </summary>
public class SceneService : MonoBehaviour
{
    public static SceneService instance;
    public GameObject settingSoundTCPref;
    public ItemInfoCallOtherService itemInfoCallOtherService;
    public PassManageService[] passManageServices;

    GameObject settingSoundTCObj;
    SettingSoundTCService settingSoundTCService;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Built from its prefab under _parent on first request, and again after it was destroyed.
    /// </summary>
    public SettingSoundTCService getSettingSoundTCService(Transform _parent)
    {
        if (settingSoundTCObj == null)
        {
            settingSoundTCObj = Instantiate(settingSoundTCPref);
            settingSoundTCObj.transform.parent = _parent;
            settingSoundTCService = settingSoundTCObj.GetComponent<SettingSoundTCService>();
        }
        return settingSoundTCService;
    }

    public ItemInfoCallOtherService GetItemInfoCallOtherService()
    {
        return itemInfoCallOtherService;
    }

    /// <summary>
    /// The level with this id, opened first when _isOpen.
    /// </summary>
    public PassManageService getPassManageService(int _passId, bool _isOpen)
    {
        foreach (PassManageService pass in passManageServices)
        {
            if (pass.passId == _passId)
            {
                if (_isOpen)
                {
                    pass.openPass();
                }
                return pass;
            }
        }
        return null;
    }
}
