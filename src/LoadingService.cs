using DG.Tweening;
using UnityEngine;

/// <summary>
/// 加载界面: shows the loading screen, runs the event after loadingTime, then hides it again.
/// </summary>
public class LoadingService : MonoBehaviour
{
    public static LoadingService instance;
    public GameObject loadingObj;
    public float loadingTime = 0.5f;

    void Awake()
    {
        instance = this;
    }

    public void playLoading(OverEventService _overEvent, bool _flag)
    {
        loadingObj.SetActive(true);
        DOTween.Sequence().AppendInterval(loadingTime).AppendCallback(() =>
        {
            _overEvent.playOverEvent();
            loadingObj.SetActive(false);
        });
    }
}
