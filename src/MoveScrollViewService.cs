/*
 * Scrolls a clipped panel sideways in fixed steps when the left or right button is clicked. The
 * panel's clip offset stays within limits derived from the drag-area width and the visible width.
 * Each click computes a clamped target and tweens curOffsetX linearly toward it, pushing every
 * step to the panel. When the tween ends, and every jiangeTime seconds from Update, checkOffsetX
 * reads the real offset back and snaps it onto a limit if it is close. It then enables or disables
 * each button and fades it. All four fades share the isChangeAlpha flag, so only one fade runs at
 * a time.
 */
using UnityEngine;

public class MoveScrollViewService : MonoBehaviour {
	public UIPanel scrollViewPanel;
	public float maxWidthForDragArea;
	public float everyMoveDistance = 200;
	public float moveSpeed = 50;
	public UIButton leftButton;
	public UIButton rightButton;
	public UISprite leftBtSprite;
	public UISprite rightBtSprite;
	public float jiangeTime = 1f;
	public float showWidth = 1024f;
	private float curOffsetX;
	private float endOffsetX;
	private float maxRightOffsetX;
	private float maxLeftOffsetX;
	private bool isCheckOffset;

	
	private bool isChangeAlpha;
	private float lastTime;
	private float alphaValue;
	
	private void Start () {
		// The limits are symmetric around 0. A drag area 2048 wide shown at 1024 gives limits of
		// -512 and 512.
		maxLeftOffsetX = - (maxWidthForDragArea - showWidth)/2;
		maxRightOffsetX = (maxWidthForDragArea - showWidth)/2;
		curOffsetX = scrollViewPanel.clipOffset.x;
		isCheckOffset = true;
		isChangeAlpha = false;
		leftBtSprite.alpha = 1;
		rightBtSprite.alpha = 1;
	}
	
	private void Update () {
		if (!isCheckOffset) {
			return;
		}
		if (lastTime + jiangeTime < Time.time) {
			lastTime = Time.time;
			checkOffsetX();
		}
	}
	
	public void buttonClick_rightMove () {
		// The step is clamped to the right limit. At an offset of 400, with a step of 200 and a
		// limit of 512, the target is 512 rather than 600.
		endOffsetX = curOffsetX + everyMoveDistance < maxRightOffsetX ? curOffsetX + everyMoveDistance : maxRightOffsetX;
		move();
	}
	
	public void buttonClick_leftMove () {
		endOffsetX = curOffsetX - everyMoveDistance > maxLeftOffsetX ? curOffsetX - everyMoveDistance : maxLeftOffsetX;
		move();
	}
	
	private void move () {
		//得到目标点与起始点的绝对差值，然后除以速度获得时间
		float time = Mathf.Abs(endOffsetX - curOffsetX) / moveSpeed;
		DG.Tweening.DOTween.To(()=> curOffsetX, x=> curOffsetX = x, 
		endOffsetX, time).SetEase(DG.Tweening.Ease.Linear).OnUpdate(setScrollViewPos).OnComplete(checkOffsetX);
		
	}
	
	private void setScrollViewPos () {
		// The clip offset and the panel position change by opposite amounts, so the clip window
		// stays fixed on screen while the content under it moves.
		scrollViewPanel.clipOffset = new Vector2 (curOffsetX, scrollViewPanel.clipOffset.y);
		scrollViewPanel.transform.localPosition = new Vector3 (- curOffsetX, scrollViewPanel.transform.localPosition.y, 0);
	}
	
	
	private void checkOffsetX () {
		curOffsetX = scrollViewPanel.clipOffset.x;
		// The 0.5 tolerance catches offsets that end just short of a limit, and the offset is then
		// set exactly onto the limit.
		if (curOffsetX <= maxLeftOffsetX + 0.5f) {
			leftButton.enabled = false;
			curOffsetX = maxLeftOffsetX;
			setScrollViewPos();
			// A fade starts only when no other fade is running. A skipped fade is tried again on a
			// later check, because the alpha has still not reached its target.
			if (!isChangeAlpha && leftBtSprite.alpha != 0) {
				isChangeAlpha = true;
				alphaValue = leftBtSprite.alpha;
				DG.Tweening.DOTween.To(()=> alphaValue, 
					x=> alphaValue = x, 0, 0.2f).OnUpdate(()=>{
						leftBtSprite.alpha = alphaValue;
					}).OnComplete(()=>{
						isChangeAlpha = false;
				});
			}
		} else {
			leftButton.enabled = true;
			if (!isChangeAlpha && leftBtSprite.alpha != 1) {
				isChangeAlpha = true;
				alphaValue = leftBtSprite.alpha;
				DG.Tweening.DOTween.To(()=> alphaValue, 
					x=> alphaValue = x, 1, 0.2f).OnUpdate(()=>{
						leftBtSprite.alpha = alphaValue;
					}).OnComplete(()=>{
						isChangeAlpha = false;
				});
			}
		}
		
		if (curOffsetX >= maxRightOffsetX - 0.5f) {
			rightButton.enabled = false;
			curOffsetX = maxRightOffsetX;
			setScrollViewPos();
			if (!isChangeAlpha && rightBtSprite.alpha != 0) {
				isChangeAlpha = true;
				alphaValue = rightBtSprite.alpha;
				DG.Tweening.DOTween.To(()=> alphaValue, 
					x=> alphaValue = x, 0, 0.2f).OnUpdate(()=>{
						rightBtSprite.alpha = alphaValue;
					}).OnComplete(()=>{
						isChangeAlpha = false;
				});
				
			}
		} else {
			rightButton.enabled = true;
			if (!isChangeAlpha && rightBtSprite.alpha != 1) {
				isChangeAlpha = true;
				alphaValue = rightBtSprite.alpha;
				DG.Tweening.DOTween.To(()=> alphaValue, 
					x=> alphaValue = x, 1, 0.2f).OnUpdate(()=>{
						rightBtSprite.alpha = alphaValue;
					}).OnComplete(()=>{
						isChangeAlpha = false;
				});
			}
		}
	}
}
