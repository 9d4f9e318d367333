using DG.Tweening;
using UnityEngine;

/// <summary>
/// 道具按钮: an item lying in a level. A click picks it up: it plays its animation, hides, is marked
/// picked in the level's pick-up dictionary and goes into the inventory.
/// </summary>
public class PropButtonService : MonoBehaviour
{
    public enum PlayStyle
    {
        Scale,
        MoveUp
    }

    public int propId;
    public UIButton button;
    public UISprite targetSprite;
    public Transform mainTransform;
    public PlayStyle playStyle;
    public float duration = 0.5f;
    public AnimationCurve scaleAnimationCurve;
    public AnimationCurve moveAnimationCurve;
    public Vector3 moveTargetPos;
    public bool isCanPick = true;
    public bool isPlayAnimation = true;

    /// <summary>
    /// A picked item stays hidden; any other is shown ready to click.
    /// </summary>
    public virtual void init(bool _isPickUp)
    {
        gameObject.SetActive(!_isPickUp);
        button.enabled = !_isPickUp;
        mainTransform.localPosition = Vector3.zero;
        mainTransform.localScale = Vector3.one;
        setAlpha(1);
    }

    public virtual void buttonClick_click()
    {
        button.enabled = false;
        if (isPlayAnimation)
        {
            playAnimation();
        }
        else
        {
            overAnimation();
        }
    }

    /// <summary>
    /// Scales out, or moves up while fading; the pick-up ends when the animation does.
    /// </summary>
    protected virtual void playAnimation()
    {
        if (playStyle == PlayStyle.Scale)
        {
            mainTransform.DOScale(Vector3.zero, duration).SetEase(scaleAnimationCurve).OnComplete(overAnimation);
        }
        else
        {
            mainTransform.DOLocalMove(moveTargetPos, duration).SetEase(moveAnimationCurve);
            float alphaValue = 1;
            DOTween.To(() => alphaValue, x => alphaValue = x, 0, duration).OnUpdate(() =>
            {
                setAlpha(alphaValue);
            }).OnComplete(overAnimation);
        }
    }

    protected void overAnimation()
    {
        gameObject.SetActive(false);
        PassManageService.instance_base.propHadPickupDic[propId] = true;
        InventoryManager.instance.addItem(propId);
    }

    protected void setAlpha(float _value)
    {
        targetSprite.alpha = _value;
    }
}
