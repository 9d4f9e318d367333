/*
 * Click handler for one insect piece in the Pass9_ChongService puzzle. It keeps at most one
 * selection in the service's selectchong and marks the selected piece by scaling it to 1.2.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_Modchong : MonoBehaviour
{
    public int id;
    UIButton button;
    Pass9_ChongService service;

    private void Start()
    {
        service = Pass9_ChongService.instance;
        button = GetComponent<UIButton>();

        EventDelegate eventDelegate = new EventDelegate(() =>
        {
            // Clicking the selected insect clears it and stops there.
            if(service.selectchong==this)
            {
                service.selectchong = null;
                transform.localScale = Vector3.one;
            }
            else if (service.selectchong == null)
            {
                service.selectchong = this;
                transform.localScale = Vector3.one*1.2f;
            }
            // After the two branches above, this runs only when a different piece was already
            // selected: that piece shrinks back to 1 and this one takes over. After a deselect,
            // selectchong is null, so this block is skipped.
            if (service.selectchong!=this&&service.selectchong!=null)
            {
                service.selectchong.transform.localScale = Vector3.one;
                service.selectchong = this;
                transform.localScale = Vector3.one * 1.2f;
            }
        });

        button.onClick.Add(eventDelegate);
    }

}
