/*
 * Click handler for one leaf cell in the Pass9_ChongService puzzle. When an insect is selected, it
 * moves that insect here only if this leaf's id falls in the three-leaf band allowed for that
 * insect. It then records the leaf in data.chongPoint and asks the service to check for a win.
 */
using UnityEngine;

public class Pass9_Modye : MonoBehaviour
{
    UIButton button;
    Pass9_ChongService service;
    public int id;
    void Start()
    {
        service = Pass9_ChongService.instance;
        button = GetComponent<UIButton>();

        EventDelegate eventDelegate = new EventDelegate(() =>
        {
            // Clicking a leaf with no insect selected does nothing.
            if (service.selectchong == null)
            {
                return;
            }

            // Each insect id has its own band: insect 0 uses leaves 3 to 5, insect 1 uses 6 to 8,
            // and insect 2 uses 0 to 2. For example, insect 1 clicked onto leaf 4 is ignored.
            if(service.selectchong.id==0)
            {
                if(id==3||id==4||id==5)
                {
                    service.data.chongPoint[service.selectchong.id] = id;
                    // The selection is not cleared after a move, so the same insect can be moved
                    // again without reselecting it.
                    service.selectchong.transform.position = transform.position;
                    service.checkOver();
                }
            }
            if (service.selectchong.id == 1)
            {
                if (id == 6 || id == 7 || id == 8)
                {
                    service.data.chongPoint[service.selectchong.id] = id;
                    service.selectchong.transform.position = transform.position;
                    service.checkOver();
                }
            }
            if (service.selectchong.id == 2)
            {
                if (id == 0 || id == 1 || id == 2)
                {
                    service.data.chongPoint[service.selectchong.id] = id;
                    service.selectchong.transform.position = transform.position;
                    service.checkOver();
                }
            }
        });

        button.onClick.Add(eventDelegate);
    }
}
