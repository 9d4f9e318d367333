/*
 * Steps through the scene parts one at a time using left and right arrow buttons. init records the
 * starting index. Each arrow click saves the current index as the previous one, moves the current
 * index by one and shows or hides the arrows at the ends. It then plays a click sound and starts a
 * loading transition that carries clickEvent_changeScene. ChangeScene swaps the visible part using
 * both indices, so it gives the intended swap only after a click has set them.
 */
using UnityEngine;

public class ChangPageService : MonoBehaviour {
	public GameObject mainObj;
	public GameObject jiantou_left;
	public GameObject jiantou_right;
	public GameObject[] scenePartObjs;
	private int curPartIndex;
	private int lastPartIndex;
	public OverEventService clickEvent_changeScene;

	/// <summary>
	/// Sets both indices and the arrows from _curPageId, the part that is shown.
	/// </summary>
	public void init(int _curPageId){
		lastPartIndex = _curPageId;
		curPartIndex = _curPageId;
		if(scenePartObjs.Length == 1){
			jiantou_left.SetActive(false);
			jiantou_right.SetActive(false);
		}else if(_curPageId == 0){
			jiantou_left.SetActive(false);
			jiantou_right.SetActive(true);
		}else if(_curPageId == scenePartObjs.Length - 1){
			jiantou_left.SetActive(true);
			jiantou_right.SetActive(false);
		}else{
			jiantou_left.SetActive(true);
			jiantou_right.SetActive(true);
		}
	}

	private void setNextScene(int _curPartIndex){
		GameSoundManager.instance.playOneShot(GameSoundManager.instance.audioDic.audioClip_yx_click, true);

		curPartIndex = _curPartIndex;
		LoadingService.instance.playLoading(clickEvent_changeScene, false);
	}

	/// <summary>
	/// Shows the part at the new index and hides the part at the old one. For example, a right
	/// click from 1 leaves curPartIndex 2 and lastPartIndex 1.
	/// </summary>
	public void ChangeScene(){
		scenePartObjs[curPartIndex].SetActive(true);
		scenePartObjs[lastPartIndex].SetActive(false);
	}

	/// <summary>
	/// Raises the button click_left event.   往左边走
	/// </summary>
	public void buttonClick_left(){
		lastPartIndex = curPartIndex;
		if(lastPartIndex == scenePartObjs.Length - 1){
			jiantou_right.SetActive(true);
		}
		// There is no bounds check here. Hiding the left arrow at index 0 is what keeps the index
		// from going below 0, and the right arrow guards the upper end the same way.
		curPartIndex --;
		if(curPartIndex == 0){
			jiantou_left.SetActive(false);
		}
		setNextScene(curPartIndex);
	}

	/// <summary>
	/// Raises the button click_right event.  右边走
	/// </summary>
	public void buttonClick_right(){
		lastPartIndex = curPartIndex;
		if(lastPartIndex == 0){
			jiantou_left.SetActive(true);
		}
		curPartIndex ++;
		if(curPartIndex == scenePartObjs.Length - 1){
			jiantou_right.SetActive(false);
		}
		setNextScene(curPartIndex);
	}

	public void Show () {
		mainObj.SetActive(true);
	}
	public void Hide () {
		mainObj.SetActive(false);
	}
}
