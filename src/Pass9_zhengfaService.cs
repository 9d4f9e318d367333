/*
 * Runs a two-page puzzle. On the first page, each Use_ method places one of five items: it sets
 * that item's flag in data.useFz, shows its prop and hides its use button. Once all five flags are
 * true, the view rebuilds into scene2, where three ZhenfaBTMod buttons are opened and linked to
 * one another. OpenInit recomputes isdone from the flags each time, so the saved flags decide
 * which page appears. OpenZhenfa sets every flag to skip the first page. data is read in Start, so
 * OpenInit needs Start to have run first.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_zhengfaService : ViewWindowService {
    public GameObject scene1;
    public GameObject scene2;
    public GameObject[] props;
    public GameObject[] use;
    public GameObject mg;
    private Pass9Data data;
    public ZhenfaBTMod jdBTMod;
    public ZhenfaBTMod tlBTMod;
    public ZhenfaBTMod fnBTMod;
    private bool isdone;
 
    private void Start () {
        data = Pass9Service.instance.data;
    }
    public override void ChangeView_close() {
        initBT(false);
        base.ChangeView_close();
    }

    protected override void OpenInit() {
        base.OpenInit();
        mg.SetActive(false);
        // The loop stops at the first false flag and sets isdone true only on reaching index 4.
        // This matches the five props and use buttons indexed below.
        for(int i=0;i<data.useFz.Length;i++){
            if(!data.useFz[i]){
                isdone =false;
                break;
            }else{
                if(i==4){
                    isdone =true;
                }
            }
        }
        for(int n=0;n<5;n++){
            props[n].SetActive(data.useFz[n]);
            use[n].SetActive(!data.useFz[n]);
        }
        if(isdone){
            scene1.SetActive(false);
            scene2.SetActive(true);
            init_scene2();
        }else{
            scene1.SetActive(true);
            scene2.SetActive(false);
        }
    }

    public void Use_huang(){
        data.useFz[0]=true;
        props[0].SetActive(true);
        use[0].SetActive(false);
        CheckScene1Over();
    }
    public void Use_bai(){
        data.useFz[1]=true;
        props[1].SetActive(true);
        use[1].SetActive(false);
        CheckScene1Over();
    }
    public void Use_lv(){
        data.useFz[2]=true;
        props[2].SetActive(true);
        use[2].SetActive(false);
        CheckScene1Over();
    }public void Use_hei(){
        data.useFz[3]=true;
        props[3].SetActive(true);
        use[3].SetActive(false);
        CheckScene1Over();
    }
    public void Use_hong(){
        data.useFz[4]=true;
        props[4].SetActive(true);
        use[4].SetActive(false);
        // data.useHbTime is also incremented by Pass9_zhizhuService. mg is shown and its button
        // clicked only while the count, after this increment, is 1 or 2.
        data.useHbTime++;
        if(data.useHbTime<3){
            mg.SetActive(true);
            mg.GetComponent<PropButtonService>().buttonClick_click();
        }
        CheckScene1Over();
    }

    private void CheckScene1Over(){
        for(int i=0;i<data.useFz.Length;i++){
            if(!data.useFz[i]){
                isdone =false;
                break;
            }else{
                if(i==4){
                    isdone =true;
                }
            }
        }
        if(isdone){
            // Rebuilding through OpenInit switches to scene2 as soon as the last flag is set.
            OpenInit();
        }
    }

    //第二页
    //地 天 风
    private void init_scene2 () {
        initBT(true);
        init_Comp();
        init_Click(); 
    }

    public void initBT(bool isOpen){
        jdBTMod.init(isOpen);
        tlBTMod.init(isOpen);
        fnBTMod.init(isOpen);
    }
    private void init_Comp () {
        jdBTMod.init_Comp();
        tlBTMod.init_Comp();
        fnBTMod.init_Comp ();
    }
    private void init_Click () {
        // Each button's init_Click gets the other two buttons and a mode number: 0 here, 1 from
        // OpenEmotinon and 2 from OpenEnd.
        jdBTMod.init_Click(tlBTMod,fnBTMod,0);
        tlBTMod.init_Click(jdBTMod,fnBTMod,0);
        fnBTMod.init_Click(jdBTMod,tlBTMod,0);
    }

    public void OpenZhenfa(){
        for(int i=0;i<data.useFz.Length;i++){
            data.useFz[i] = true;
        }
        OpenInit();
    }

    public void OpenEmotinon(){
        jdBTMod.init_Click(tlBTMod,fnBTMod,1);
        tlBTMod.init_Click(jdBTMod,fnBTMod,1);
        fnBTMod.init_Click(jdBTMod,tlBTMod,1);
    }
    public void OpenEnd(){
        jdBTMod.init_Click(tlBTMod,fnBTMod,2);
        tlBTMod.init_Click(jdBTMod,fnBTMod,2);
        fnBTMod.init_Click(jdBTMod,tlBTMod,2);
    }
}
