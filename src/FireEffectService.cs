/*
 * Plays a timed effect when the window opens and then ends the PassThree game. After a 0.2-second
 * pause, a DOTween value tween drives huidi_Texture's fill from 0 to 1 over 1.9 seconds, and three
 * position tweens restart alongside it. When the sequence completes, the window hides. OpenInit
 * resets the fill and positions first, so each opening replays from the same starting state.
 */
using UnityEngine;
using DG.Tweening;

public class FireEffectService : ViewWindowService 
{
    public UITexture huidi_Texture;
    public TweenPosition fire_TwP;
    public TweenPosition panel_TwP;
    public TweenPosition yisgu_TwP;

    //小游戏
    Sequence seq;

    protected override void OpenInit()
    {
        base.OpenInit();
        huidi_Texture.fillAmount = 0;

        fire_TwP.gameObject.SetActive(true);
        panel_TwP.transform.localPosition = new Vector3(0, 0, 0);
        fire_TwP.transform.localPosition = new Vector3(0, 15, 0);
        yisgu_TwP.transform.localPosition = new Vector3(0, 0, 0);

        // Killing the previous sequence keeps a half-finished run from calling overAnimation again
        // after the window is reopened.
        if (seq != null)
        {
            seq.Kill();
        }

        seq = DOTween.Sequence(); 
        //增加动画
        seq.AppendInterval(0.2f);
        float fillAmountValue = 0;
        // fillAmountValue is a local captured by both lambdas, and each update copies it into the
        // texture's fill. beginAnimation is attached as this tween's OnPlay callback rather than
        // being called directly.
        seq.Append(DOTween.To(() => fillAmountValue, x => fillAmountValue = x, 1, 1.9f).OnPlay(beginAnimation).OnUpdate(()=> 
        {
            updateFillAmount(fillAmountValue);
        }));

        seq.OnComplete(overAnimation);
    }

    void beginAnimation()
    {
        fire_TwP.ResetToBeginning();
        fire_TwP.PlayForward();
        panel_TwP.ResetToBeginning();
        panel_TwP.PlayForward();
        yisgu_TwP.ResetToBeginning();
        yisgu_TwP.PlayForward();
    }
    void updateFillAmount(float _value)
    {
        huidi_Texture.fillAmount = _value;
    }
    void overAnimation()
    {
        // Hides the window, then sets isGameOver in PassThreeService's shared data before calling
        // its gameOver.
        mainObj.SetActive(false);
        PassThreeService.instance.data.isGameOver = true;
        PassThreeService.instance.gameOver();
    }

}
