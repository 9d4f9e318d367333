/*
 * Scrolls a texture's UV rectangle to give a moving-screen look. Every jiangeTime seconds it adds
 * speed to the y offset, the x offset or both, chosen by isOpenY and isOpenX, and writes the
 * rectangle back to the texture.
 */
using UnityEngine;

public class EffectOldTV : MonoBehaviour {
	
	public float jiangeTime = 0.03f;
	public float speed = 10f;
	private float lastTime;
    public UITexture effectTexture;
	public bool isOpenX;
	public bool isOpenY;
	private Rect rect;
	
	private void Start () {
		lastTime = Time.time;
		rect = effectTexture.uvRect;
	}
	
	private void Update () {
		if (lastTime + jiangeTime < Time.time) {
			lastTime = Time.time;

			if(isOpenY){
				// An offset that would go past 1 restarts at 0 and drops the remainder, so 0.95
				// plus 0.1 gives 0, not 0.05.
				if (rect.y + speed > 1f) {
					rect.y = 0f;
				} else {
					rect.y = rect.y + speed;
				}
			}
			if(isOpenX){
				if (rect.x + speed > 1f) {
					rect.x = 0f;
				} else {
					rect.x = rect.x + speed;
				}
			}
			
			effectTexture.uvRect = rect;
		}
		
	}
	
}
