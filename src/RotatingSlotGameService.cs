/*
 * Runs a rotating-lock puzzle. OpenInit hands each RotatingLockModel its saved position and this
 * service. Each model reports turns through setCurRotationID, which stores the value and compares
 * every position with endValue. When all positions match, the locks' buttons close, the win is
 * recorded in PassThree data and the window closes 0.6 seconds later.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class RotatingSlotGameService : ViewWindowService
{
    [Header("private")]
    public GameObject showObj;
    public UISprite heidiSprite;
    public RotatingLockModel[] rotatingLockModels;
    public int[] endValue;
    
    PassThreeData data;
    int[] curValue;

    Sequence seq_over;
    protected override void OpenInit()
    {
        base.OpenInit();
        data = PassThreeService.instance.data;

        // Assigning an array copies the reference, not the contents, so writes to curValue also
        // change data.rotatingLockRIDs.
        curValue = data.rotatingLockRIDs;
        showObj.transform.localScale = new Vector3(1, 1, 1);

        setHeidiAlpha(0.5f);

        for (int i = 0; i < rotatingLockModels.Length; i++)
        {
            rotatingLockModels[i].init(curValue[i], this);
        }
    }
    public void setCurRotationID(int _curModelID, int _value)
    {
        curValue[_curModelID] = _value;
        recordValue();

        if (checkResult())
        {
            overMiniGame();
        }
    }
    void overMiniGame()
    {
        GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_jiemiSuccess, true);

        for (int i = 0; i < rotatingLockModels.Length; i++)
        {
            rotatingLockModels[i].closeButton();
        }
        data.isGameOver_rLock = true;

        // After the win flag is set, finishiYiguiJiemi is called with 2.
        PassThreeService.instance.finishiYiguiJiemi(2);

        if (seq_over != null)
        {
            seq_over.Kill();
        }

        seq_over = DOTween.Sequence();
        seq_over.AppendInterval(0.6f);
        seq_over.AppendCallback(() => 
        {
            CloseShow(true);
        });
    }

    void setHeidiAlpha(float _value)
    {
        heidiSprite.alpha = _value;
    }
    void recordValue()
    {
        data.rotatingLockRIDs = curValue;
    }
    bool checkResult()
    {
        // For example, curValue {2,0,3} against endValue {2,0,1} fails at index 2 and returns
        // false.
        for (int i = 0; i < curValue.Length; i++)
        {
            if (curValue[i] != endValue[i])
            {
                return false;
            }
        }
        return true;
    }
}
