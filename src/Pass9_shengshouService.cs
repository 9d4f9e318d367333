/*
 * Shows one of several scenes, chosen by Pass9_shudongService.selectScene, and sets up a reveal
 * effect and four item-use slots, each in its own region. The white, yellow and green slots share
 * a pattern: a saved flag in Pass9 data decides whether the reward already shows at full scale.
 * Each of their Use methods sets the flag and plays a shrink-then-grow sequence. The red slot
 * reveals hidden items one per use. All the Use sequences share timeSeq, which CloseShow kills.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_shengshouService : ViewWindowService
{
    public Pass9_shudongService service;
    public GameObject[] scenes;
    Sequence timeSeq;
    Pass9Data data;

    [Header("黑")]
    public UIPanel panel;
    Tweener tweener;
    [Header("白")]
    public PropUseButtonService use_908;
    public GameObject prop_901;
    public Transform bai_anima;
    [Header("黄")]
    public PropUseButtonService use_900;
    public GameObject prop_qlw;
    public Transform h_anima;
    [Header("红")]
    public GameObject[] prop_hb;
    public Transform hong_anima;
    public PropUseButtonService use_mugun;
    [Header("绿")]
    public PropUseButtonService use_906;
    public GameObject prop_903;
    public Transform lv_anima;

    public override void ChangeView_close()
    {
        base.ChangeView_close();
    }

    protected override void OpenInit()
    {
        base.OpenInit();
        data = Pass9Service.instance.data;

        for(int i = 0; i < scenes.Length; i++)
        {
            scenes[i].SetActive(false);
        } 
        // selectScene is one-based, so a value of 1 activates scenes[0]. This reads service, which
        // Start assigns.
        scenes[service.selectScene - 1].SetActive(true);

        init_hei();
        init_huang();
        init_hong();
        init_lv();
        init_bai();
    }

    void Start()
    {
        service = Pass9_shudongService.instance;
    }

    #region 黑
    void init_hei()
    {
        // Each opening restarts the reveal: the panel's clip region grows from height 1 to 400
        // over 2 seconds at a fixed width of 513.5.
        if (tweener != null)
        {
            tweener.Kill();
        }
        panel.baseClipRegion = new Vector4(0, 0, 513.5f, 1);
        tweener = DOTween.To(() => panel.baseClipRegion, x => panel.baseClipRegion = x, new Vector4(0, 0, 513.5f, 400), 2);
    }
    #endregion

    #region 白
    void init_bai()
    {
        bai_anima.gameObject.SetActive(false);
        bai_anima.GetChild(0).localScale = Vector3.one;
        // If the flag is saved, the reward starts at full scale and the slot is initialised with
        // 1. Otherwise the reward is hidden at scale 0 and the slot gets 0.
        if (data.isuse_908)
        {
            prop_901.transform.localScale = Vector3.one;
            use_908.init(1);
        }
        else
        {
            prop_901.transform.localScale = Vector3.zero;
            use_908.init(0);
        }
    }
    public void Use_908()
    {
        data.isuse_908 = true;
        bai_anima.gameObject.SetActive(true);
        // Because the white, yellow and green Use methods share timeSeq, starting one kills any
        // other still running. For example, Use_900 during Use_908's sequence stops the white
        // animation midway.
        if (timeSeq != null)
        {
            timeSeq.Kill();
        }

        timeSeq = DOTween.Sequence();
        // Timeline: a 0.3 s wait, then the effect's first child shrinks to 0 over 1 s, another 0.3
        // s wait, then the reward grows to 1 over 1 s. Finally the effect is hidden and its child
        // restored to scale 1, about 2.6 s in total.
        timeSeq.AppendInterval(0.3f).Append(bai_anima.GetChild(0).DOScale(0, 1)).AppendInterval(0.3f).Append(prop_901.transform.DOScale(1, 1)).AppendCallback(() =>
        {
            bai_anima.gameObject.SetActive(false);
            bai_anima.GetChild(0).localScale = Vector3.one;
        });
    }
    #endregion

    #region 黄
    void init_huang()
    {
        h_anima.gameObject.SetActive(false);
        h_anima.GetChild(0).localScale = Vector3.one;
        if (data.isuse_900)
        {
            prop_qlw.transform.localScale = Vector3.one;
            use_900.init(1);
        }
        else
        {
            prop_qlw.transform.localScale = Vector3.zero;
            use_900.init(0);
        }
    }
    public void Use_900()
    {
        data.isuse_900 = true;
        h_anima.gameObject.SetActive(true);
        if (timeSeq != null)
        {
            timeSeq.Kill();
        }

        timeSeq = DOTween.Sequence();
        // Same timeline as Use_908, applied to the yellow effect and prop_qlw.
        timeSeq.AppendInterval(0.3f).Append(h_anima.GetChild(0).DOScale(0, 1)).AppendInterval(0.3f).Append(prop_qlw.transform.DOScale(1, 1)).AppendCallback(() =>
        {
            h_anima.gameObject.SetActive(false);
            h_anima.GetChild(0).localScale = Vector3.one;
        });
    }
    #endregion

    #region 红
    void init_hong()
    {
        // Every opening hides all red items again, including those revealed by earlier uses.
        hong_anima.gameObject.SetActive(false);

        for (int i = 0; i < prop_hb.Length; i++)
        {
            prop_hb[i].SetActive(false);
        }
        use_mugun.init(data.useMgTime);
    }
    /// <summary>
    /// Each use reveals and clicks the next hidden item. The slot counts its uses from useMgTime
    /// (init_hong), so the two stay in step.
    /// </summary>
    public void Use_mugun()
    {
        // useMgTime starts at 0, so the first use reveals prop_hb[0]. It only grows, so after
        // three uses the next one reads prop_hb[3].
        prop_hb[data.useMgTime].SetActive(true);
        prop_hb[data.useMgTime].GetComponent<PropButtonService>().buttonClick_click();
        data.useMgTime++;
    }

    #endregion

    #region 绿
    void init_lv()
    {
        lv_anima.gameObject.SetActive(false);
        lv_anima.GetChild(0).localScale = Vector3.one;

        if (data.isuse_906)
        {
            prop_903.transform.localScale = Vector3.one;
            use_906.init(1);
        }
        else
        {
            prop_903.transform.localScale = Vector3.zero;
            use_906.init(0);
        }
    }
    public void Use_906()
    {
        data.isuse_906 = true;
        lv_anima.gameObject.SetActive(true);
        if (timeSeq != null)
        {
            timeSeq.Kill();
        }

        timeSeq = DOTween.Sequence();
        // Same timeline as Use_908, applied to the green effect and prop_903.
        timeSeq.AppendInterval(0.3f).Append(lv_anima.GetChild(0).DOScale(0, 1)).AppendInterval(0.3f).Append(prop_903.transform.DOScale(1, 1)).AppendCallback(() =>
        {
            lv_anima.gameObject.SetActive(false);
            lv_anima.GetChild(0).localScale = Vector3.one;
        });
    }
    #endregion

    public override void CloseShow(bool isReturnToLastView=true)
    {
        if (timeSeq != null)
        {
            timeSeq.Kill();
        }
        base.CloseShow(isReturnToLastView);
    }
}
