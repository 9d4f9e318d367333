/*
 * Restores a placement puzzle from saved PassThree data. Each piece in hxSpObj is reparented to
 * the slot hxShowTransforms[data.hxSpPosIds[i]] and centred there. Its frame in kuangSprites is
 * hidden when that slot equals endValues[i].
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class HuaxiangPtGameService : ViewWindowService
{

    [Header("private")]
    public GameObject[] hxSpObj;
    public Transform[] hxShowTransforms;
    public UISprite[] kuangSprites;
    public int[] endValues;

    PassThreeData data;
    protected override void OpenInit()
    {
        base.OpenInit();
        data = PassThreeService.instance.data;

        for (int i = 0; i < hxSpObj.Length; i++)
        {
            hxSpObj[i].transform.parent = hxShowTransforms[data.hxSpPosIds[i]];
            hxSpObj[i].transform.localPosition = Vector3.zero;
            // For example, if hxSpPosIds[2] is 5 and endValues[2] is 5, frame 2 gets alpha 0; any
            // other slot leaves it at 1.
            kuangSprites[i].alpha = data.hxSpPosIds[i] == endValues[i] ? 0 : 1;
        }
    }

}
