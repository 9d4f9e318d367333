/*
 * A window that stores the shared Pass9 data when opened and, when Click is called, plays a
 * guidance note through GuidanceNotesService.
 */
using UnityEngine;

public class Pass9_chuanghuService : ViewWindowService
{
    Pass9Data data;

    public override void ChangeView_close()
    {
        base.ChangeView_close();
    }

    protected override void OpenInit()
    {
        base.OpenInit();
        data = Pass9Service.instance.data;

    }

    public void Click()
    {
        GuidanceNotesService.instance.play("这似乎是什么线索！",true);
    }
}
