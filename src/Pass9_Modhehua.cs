/*
 * One flower in the Pass9_hehuaService order puzzle: child 0 is the open sprite, child 1 the
 * closed sprite and child 2 the button. A click on the flower whose id equals the service's
 * clickid opens it and reports correct. Any other click shakes the flower and reports error, which
 * makes the service reset every flower and start the order again.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_Modhehua : MonoBehaviour
{
    public int id;
    Pass9_hehuaService service;
    UIButton button;
    UISprite kai;
    UISprite guan;

    private void Awake()
    {
        // These three lookups depend on the child order 0, 1, 2 described above.
        button = transform.GetChild(2).GetComponent<UIButton>();
        kai = transform.GetChild(0).GetComponent<UISprite>();
        guan = transform.GetChild(1).GetComponent<UISprite>();
    }
    void Start()
    {
        service = Pass9_hehuaService.instance;
        EventDelegate eventDelegate = new EventDelegate(() =>
        {
            if (id == service.clickid)
            {
                open();
                service.correct();
            }
            else
            {
                transform.DOShakePosition(0.3f, new Vector3(5, 5, 0), 30,90,false);
                service.error();
            }
        });

        button.onClick.Add(eventDelegate);
    }
    public void open()
    {
        kai.enabled = true;
        guan.enabled = false;
        // Disabling the button keeps an opened flower from being clicked again until reset turns
        // it back on.
        button.enabled = false;
    }
    public void reset()
    {
        guan.enabled = true;
        kai.enabled = false;
        button.enabled = true;
    }
}
