/*
 * Lazily creates and caches four popups from prefabs under this object, reached through a static
 * instance that Awake sets. Each getter instantiates its prefab only when its cached object is
 * null. In Unity that also holds once the object has been destroyed, so a destroyed popup is
 * rebuilt on the next request. The popup component is looked up once at creation and then reused.
 */
using UnityEngine;

public class TishiManageService : MonoBehaviour
{
    public static TishiManageService instance;

    GameObject tishiTCObj;
    public GameObject tishiTCPref;
	TishiTCService tishiTCService;

    GameObject tishiFCObj;
    public GameObject tishiFCPref;
    TishiFCService tishiFCService;

    GameObject tishiNewGameObj;
    public GameObject tishiNewGamePref;
    NewGameTCService newGameTCService;

    GameObject quitObj;
    public GameObject qutiPref;
    QuitGameTCService quitGameTCService;

    void Awake()
    {
        instance = this;
    }

    public TishiTCService getTishiTCService()
    {
        if (tishiTCObj == null)
        {
            tishiTCObj = GameObject.Instantiate(tishiTCPref);
            // The rotation is set while the object has no parent. Because assigning parent keeps
            // the world pose, the child ends up with a world rotation equal to this object's local
            // rotation.
            tishiTCObj.transform.localRotation = transform.localRotation;
            tishiTCObj.transform.parent = transform;
            // Returns null if the prefab carries no TishiTCService component.
            this.tishiTCService = tishiTCObj.GetComponent<TishiTCService>();
        }
        return this.tishiTCService;
    }

	public TishiFCService getTishiFCService()
	{
        if (tishiFCObj == null)
		{
            tishiFCObj = UnityEngine.Object.Instantiate(this.tishiFCPref);
            this.tishiFCObj.transform.localRotation = transform.localRotation;
            this.tishiFCObj.transform.parent = transform;
            this.tishiFCService = this.tishiFCObj.GetComponent<TishiFCService>();
		}
		return this.tishiFCService;
	}

    public NewGameTCService getNewGameTCService()
    {
        if (tishiNewGameObj == null)
        {
            tishiNewGameObj = GameObject.Instantiate(tishiNewGamePref);
            tishiNewGameObj.transform.localRotation = transform.localRotation;
            tishiNewGameObj.transform.parent = transform;
            this.newGameTCService = tishiNewGameObj.GetComponent<NewGameTCService>();
        }
        return this.newGameTCService;
    }

    public QuitGameTCService getQuitGameTCService()
    {
        if (quitObj == null)
        {
            quitObj = GameObject.Instantiate(qutiPref);
            quitObj.transform.localRotation = transform.localRotation;
            quitObj.transform.parent = transform;
            this.quitGameTCService = quitObj.GetComponent<QuitGameTCService>();
        }
        return this.quitGameTCService;
    }
}
