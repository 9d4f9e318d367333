using UnityEngine;

/// <summary>
/// 第三关
/// </summary>
public class PassThreeService : PassService<PassThreeService, PassThreeData>
{
    /// <summary>
    /// 衣柜解密后显示的物体: index 0 for the earthly branches (1), 1 for the rotating lock (2).
    /// </summary>
    public GameObject[] yiguiOpenObjs;

    protected override void initPass()
    {
        yiguiOpenObjs[0].SetActive(data.isGameOver_dzq);
        yiguiOpenObjs[1].SetActive(data.isGameOver_rLock);
    }

    public void finishiYiguiJiemi(int _id)
    {
        yiguiOpenObjs[_id - 1].SetActive(true);
    }

    /// <summary>
    /// Marks the level done and returns to the main view as the top bar's exit does, which saves.
    /// </summary>
    public void gameOver()
    {
        DeskService.instance.mainData.passStateDic[passId] = 2;
        DeskService.instance.saveMainData();
        DeskService.instance.setPassToMainView();
    }
}
