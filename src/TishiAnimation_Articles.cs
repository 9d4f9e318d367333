/*
 * Shows a text tip that fades in, holds and fades out, all through one DOTween sequence that
 * drives alphaValue. updateAlpha copies that value to the label and the background. New text is
 * refused until 2.5 seconds after the fade-in ends, when setCanClick allows it again. A later call
 * kills the running sequence, and because isPlay is still true, its fade-in takes zero time.
 */
using UnityEngine;

public class TishiAnimation_Articles : MonoBehaviour {
	
	public GameObject mainObj;
	public UILabel label;
	public UISprite diSprite;
	
	private float alphaValue;
	private bool isPlay = false;

    private bool isCanAddNewContent = true;
	
	private int oneLineShowLength = 10;
	
	private int di_chazhi_Height = 16;

    DG.Tweening.Sequence seq;
	
	public void init (string _content) {

		if(!isCanAddNewContent){
			return;
		}


		mainObj.SetActive(true);
		label.text = _content;
		alphaValue = 0;
		updateAlpha();
		if(diSprite!=null){
			// The height grows by one font height for each started line of 10 characters. For
			// example, 25 characters at font size 20 give ceil(2.5) = 3 lines, so 3 × 20 + 16 =
			// 76.
			diSprite.height = Mathf.CeilToInt((float)_content.Length/oneLineShowLength)*label.fontSize + di_chazhi_Height;
		}
		
        isCanAddNewContent =false;
		float time = 1f;
		if (isPlay) {
			time = 0;
		}else{
			isPlay=true;
		}


		if(seq!=null){
			seq.Kill(false);
		}
		seq = DG.Tweening.DOTween.Sequence();
		seq.Append(DG.Tweening.DOTween.To(()=> alphaValue, 
		            x=> alphaValue = x, 1, time).OnUpdate(updateAlpha));
		seq.AppendInterval(2.5f);
        seq.AppendCallback(setCanClick);
		seq.AppendInterval(0.5f);
		
		seq.Append(DG.Tweening.DOTween.To(()=> alphaValue, 
		            x=> alphaValue = x, 0, 1).OnUpdate(updateAlpha));
		
		// overAnimation clears isPlay, so the next tip after a full run fades in over one second
		// again.
		seq.OnComplete(overAnimation);
	}
	
	private void updateAlpha () {
		label.alpha = alphaValue;
		// The background, where there is one, never goes above 0.6 alpha, while the label reaches 1.
		if (diSprite == null) {
			return;
		}
		if (alphaValue >= 0.6f) {
			diSprite.alpha = 0.6f;
		}else{
            diSprite.alpha = alphaValue;
        }
	}
	private void setCanClick(){
        isCanAddNewContent =true;
    }
	private void overAnimation () {
		isPlay = false;
		mainObj.SetActive(false);
	}
}
