using UnityEngine;

/// <summary>
/// 第九关: opening the level, or closing a view, brings its objects in the level scene into the
/// state the data gives.
/// </summary>
public class Pass9Service : PassService<Pass9Service, Pass9Data>
{
    public Pass9_zhengfaService zhengfaService;
    [Header("场景物体")]
    public GameObject ts_overObj;
    public GameObject bjbObj;
    public GameObject hh_overObj;
    public GameObject zhizhuObj;

    protected override void initPass()
    {
        init_ts();
        init_hh();
        init_zhizhu();
    }

    /// <summary>
    /// 虫子: shown in place once solved.
    /// </summary>
    public void init_ts()
    {
        ts_overObj.SetActive(data.ischong);
    }

    /// <summary>
    /// 笔记本: it has no saved state and shows again in the scene.
    /// </summary>
    public void init_bjb()
    {
        bjbObj.SetActive(true);
    }

    /// <summary>
    /// 荷花: shown open once solved.
    /// </summary>
    public void init_hh()
    {
        hh_overObj.SetActive(data.ishehua);
    }

    /// <summary>
    /// 蜘蛛: gone once handled.
    /// </summary>
    public void init_zhizhu()
    {
        zhizhuObj.SetActive(!data.useZzHb);
    }
}
