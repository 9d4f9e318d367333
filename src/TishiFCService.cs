/*
 * Floating notice that shows a text and sizes its background to fit it. It can optionally float up
 * while fading out, and it hides itself when the move ends. The fade tweens a private alpha value
 * and copies it to the panel on every update.
 */
using UnityEngine;
using DG.Tweening;

public class TishiFCService : WPopupWindow_Hall
{
    public UILabel contentLabel;
    public UISprite contentSprite;

    public int fontScale = 1;
    public int widthChazhi = 30;
    public int heightChazhi = 30;

    public UIPanel uiPanel;

    float mainAlpha = 0;
    Tween moveTween, fadeTween;

    public void openTishiWindows(string content, bool isAnimation = true, float beginPosition = 0, float endPosition = 100, float speed = 1.5f)	
	{
        mainObj.SetActive(true);
        contentLabel.text = content;
        if (contentSprite != null)
        {
            // Background size is the label size divided by fontScale, plus padding, in integer
            // math. A 201x40 label with fontScale 2 and padding 30 gives 130x50. fontScale must
            // not be 0.
            contentSprite.width = (contentLabel.width / fontScale) + widthChazhi;
            contentSprite.height = (contentLabel.height / fontScale) + heightChazhi;
        }
		if (isAnimation) 
		{
			mainObj.transform.localPosition = new Vector3 (0, beginPosition, 0);
            uiPanel.alpha = 1;
            mainAlpha = uiPanel.alpha;
            // The previous notice's tweens are killed, so they neither hide nor fade this one.
            if (moveTween != null) { moveTween.Kill(); fadeTween.Kill(); }
            // Both tweens wait 1 second and then run for speed seconds. Without animation the
            // notice stays shown until closeWindow is called.
            moveTween = mainObj.transform.DOLocalMoveY (endPosition, speed).SetDelay(1.0f).OnComplete (closeWindow);
            fadeTween = DOTween.To(() => mainAlpha, x => mainAlpha = x, 0, speed).SetDelay(1.0f).OnUpdate(() => { uiPanel.alpha = mainAlpha; });
        }
	}

    public void closeWindow()
    {
        mainObj.SetActive(false);
    }
}
