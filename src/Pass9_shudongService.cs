/*
 * Stores which of five choices was picked in selectScene as a value from 1 to 5, then opens
 * shengshouService. selectScene is public and reachable through the static instance set in Awake.
 * OpenInit resets it to 0.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_shudongService : ViewWindowService {
	public static Pass9_shudongService instance;
    private Pass9Data data;
    public int selectScene;
    public Pass9_shengshouService shengshouService;
 
    public override void ChangeView_close() {
        base.ChangeView_close();
    }

    protected override void OpenInit() {
        base.OpenInit();
        data = Pass9Service.instance.data;
        selectScene = 0;
    }

    public void heiClick(){
        selectScene = 1;
        // selectScene is set before the window opens, so the new value is already in place when it
        // does.
        shengshouService.OpenShow(null,false,true);
    }
    public void baiClick(){
        selectScene = 2;
        shengshouService.OpenShow(null,false,true);
    }
    public void huangClick(){
        selectScene = 3;
        shengshouService.OpenShow(null,false,true);
    }
    public void hongClick(){
        selectScene = 4;
        shengshouService.OpenShow(null,false,true);
    }
    public void lvClick(){
        selectScene = 5;
        shengshouService.OpenShow(null,false,true);
    }

    void Awake (){
        instance = this;
    }
}
