/*
 * Specialises the prop button for the first torn page. The page's sprite starts partly filled at
 * normalFillAmount. On pickup it slides down while its fill grows to full, then plays the exit set
 * by playStyle: a shrink or a move up with a fade. Each exit ends in overAnimation.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 道具残页第一页
/// </summary>
public class PropResidualPageOne : PropButtonService
{
    /// <summary>
    /// 初始填充量
    /// </summary>
    public float normalFillAmount = 0.175f;
    /// <summary>
    /// 动画系列
    /// </summary>
    Sequence seq;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_isPickUp"></param>
    public override void init(bool _isPickUp)
    {
        base.init(_isPickUp);
        // Fill is set after the base init so the page always starts partly shown.
        targetSprite.fillAmount = normalFillAmount;
    }

    /// <summary>
    /// 播放物体移动动画
    /// </summary>
    protected override void playAnimation()
    {
        float fillAmountValue = normalFillAmount;
        if (seq != null)
        {
            // Killing the old sequence stops two sequences from driving the same transform and
            // fill at once.
            seq.Kill();
        }
        seq = DOTween.Sequence();
        seq.Append(mainTransform.DOLocalMove(new Vector3(0, -25, 0), 0.3f).SetEase(Ease.OutCubic));
        // Join runs the fill from normalFillAmount to 1 alongside the 0.3 s slide, for example
        // from 0.175 to 1.
        seq.Join(DOTween.To(() => fillAmountValue, x => fillAmountValue = x, 1f, 0.3f).SetEase(Ease.OutCubic).OnUpdate(() =>
        {
            targetSprite.fillAmount = fillAmountValue;
        }));
        if (playStyle == PlayStyle.Scale)
        {
            // Appended, so the shrink starts after the slide and a further 0.3 s delay.
            seq.Append(mainTransform.DOScale(new Vector3(0, 0, 0), duration).SetDelay(0.3f).SetEase(scaleAnimationCurve).OnComplete(overAnimation));
        }
        else if (playStyle == PlayStyle.MoveUp)
        {
            seq.Append(mainTransform.DOLocalMove(moveTargetPos, duration).SetDelay(0.2f).SetEase(moveAnimationCurve));
            float alphaValue = 1;
            // The fade is joined to the upward move and waits duration + 0.1 s; its OnComplete,
            // not the move's, calls overAnimation.
            seq.Join(DOTween.To(() => alphaValue, x => alphaValue = x, 0, 0.2f).SetDelay(duration + 0.1f).OnUpdate(() =>
            {
                setAlpha(alphaValue);
            }).OnComplete(overAnimation));
        }
    }
}
