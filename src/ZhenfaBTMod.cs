/*
 * A clickable formation slot for one emotion, selected by _emotionState. init_Comp derives a
 * completeness level from 0 to 4 using DeskService's emotion and pass state and Pass9's
 * isuseEmotion flags. init_Click turns that level, together with two other slots' levels, into a
 * ClickState and base sprite. A ray press on this object runs Click. Depending on the state, Click
 * shows a locked note, enters the emotion room, checks the chosen inventory item against needProp,
 * or enters the ending pass.
 */
using UnityEngine;
using DG.Tweening;

public class ZhenfaBTMod : RayButtonService
{
    public int _emotionState;
    public ClickState clickState;
    public int completeness;

    public PolygonCollider2D polygonCollider2D;
    public GameObject di1;
    public GameObject di2;

    public int needProp;
    public GameObject prop;
    [HideInInspector]
    public int curUsePropId;

    Sequence seq;
    public enum ClickState
    {
        NotClick,
        EnterEmotion,
        UsePeop,
        EnterEnd
    }
    public void init_Comp()
    {
        // The checks run in order and each match overwrites the last, so the final matching check
        // wins. For example, emotion state 2 with isuseEmotion true and a pass state other than 2
        // gives 3, not 2.
        if (DeskService.instance.mainData.emotionState[_emotionState] == 0)
        {
            completeness = 0;
        }
        //选择情绪
        if (DeskService.instance.mainData.emotionState[_emotionState] == 1)
        {
            completeness = 1;
        }
        //使用道具
        if (DeskService.instance.mainData.emotionState[_emotionState] == 2 && (!Pass9Service.instance.data.isuseEmotion[_emotionState]))
        {
            completeness = 2;
        }
        //进入小游戏
        if (Pass9Service.instance.data.isuseEmotion[_emotionState] && DeskService.instance.mainData.passStateDic[13 + _emotionState] != 2)
        {
            completeness = 3;
        }
        //结局
        if (DeskService.instance.mainData.passStateDic[13 + _emotionState] == 2)
        {
            completeness = 4;
        }
    }
    public void init_Click(ZhenfaBTMod modA, ZhenfaBTMod modB, int type = 0)
    {
        di1.SetActive(true);
        di2.SetActive(false);
        prop.SetActive(false);
        // Levels 0 and 1 both map to EnterEmotion. Later blocks override this in order: a lock
        // from modA or modB, then this slot's own level 4, then type. For example, completeness 4
        // with modA at 2 still ends in EnterEnd with di1 shown.
        if (completeness == 0 || completeness == 1)
        {
            clickState = ClickState.EnterEmotion;
        }
        if (completeness == 2)
        {
            clickState = ClickState.UsePeop;
        }
        if (completeness == 3)
        {
            clickState = ClickState.EnterEnd;
        }
        // Only levels 1 to 3 on either other slot lock this one; levels 0 and 4 do not.
        if ((modA.completeness > 0 && modA.completeness < 4) || (modB.completeness > 0 && modB.completeness < 4))
        {
            di1.SetActive(false);
            di2.SetActive(true);
            clickState = ClickState.NotClick;
        }

        if (completeness == 4)
        {
            di1.SetActive(true);
            di2.SetActive(false);
            clickState = ClickState.EnterEnd;
        }

        // type 1 forces EnterEmotion and type 2 forces EnterEnd, overriding every check above.
        if (type == 1)
        {
            clickState = ClickState.EnterEmotion;
            di1.SetActive(true);
            di2.SetActive(false);
        }
        if (type == 2)
        {
            clickState = ClickState.EnterEnd;
            di1.SetActive(true);
            di2.SetActive(false);
        }
    }
    void Click()
    {
        switch (clickState)
        {
            case ClickState.NotClick:
                GuidanceNotesService.instance.play("现在不能打开", true);
                break;
            case ClickState.EnterEmotion:
                print("情绪");
                Pass9Service.instance.zhengfaService.initBT(false);
                DeskService.instance.setEnterChoseRoom(_emotionState);
                break;
            case ClickState.UsePeop:
                print("道具");
                // No selected item or an empty inventory is treated like a wrong item and plays
                // the error sound.
                if (InventoryManager.instance.curChooseItem == null || InventoryManager.instance.inventoryItemList.Count == 0)
                {
                    overClick(false);
                    return;
                }
                curUsePropId = InventoryManager.instance.curChooseItem.Inventory.Id;
                if (needProp != InventoryManager.instance.curChooseItem.Inventory.Id)
                {
                    overClick(false);
                    return;
                }
                // overClick runs before useProp is passed the item id.
                overClick(true);
                PassManageService.instance_base.useProp(curUsePropId);
                break;
            case ClickState.EnterEnd:
                print("结局");
                DeskService.instance.EnterEndPass(_emotionState);
                break;
            default:
                break;
        }
    }
    public void init(bool isOpen)
    {
        if (!isOpen)
        {
            closeRayButton();
            return;
        }
        openRayButton();
    }

    protected override void pressBeginEvent()
    {
        base.pressBeginEvent();
        // Click runs only when the press's ray hit this object's own transform.
        if (buttonHit.transform != null && buttonHit.transform == transform)
        {
            Click();
        }
    }

    public override void closeRayButton()
    {
        base.closeRayButton();
        // polygonCollider2D is switched on and off together with the base ray button.
        polygonCollider2D.enabled = false;
    }
    public override void openRayButton()
    {
        base.openRayButton();
        polygonCollider2D.enabled = true;
    }
    void overClick(bool _isSuccess)
    {
        if (_isSuccess)
        {
            GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_useProp, true);

            // needProp selects which isuseEmotion entry is marked: 920 sets index 0, 919 sets 1
            // and 921 sets 2.
            if (needProp == 919)
            {
                Pass9Service.instance.data.isuseEmotion[1] = true;
            }
            else if (needProp == 920)
            {
                Pass9Service.instance.data.isuseEmotion[0] = true;
            }
            else if (needProp == 921)
            {
                Pass9Service.instance.data.isuseEmotion[2] = true;
            }

            prop.transform.localScale = Vector3.one;
            prop.SetActive(true);
            // initBT(false) is called here as in the EnterEmotion case. The prop then shrinks over
            // 0.5 s before the ending pass is entered.
            Pass9Service.instance.zhengfaService.initBT(false);

            // Killing an unfinished earlier seq keeps its callback from also entering the ending
            // pass.
            if (seq != null)
            {
                seq.Kill();
            }

            seq = DOTween.Sequence();
            seq.Append(prop.transform.DOScale(0, 0.5f)).AppendCallback(() =>
            {
                DeskService.instance.EnterEndPass(_emotionState);
            });
        }
        else
        {
            GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_usePropError, true);
        }
    }
}
