/*
 * Shows one of three layouts based on the stored data.yanshistate. State 0 hides oucao and dong,
 * state 1 shows oucao, and state 2 shows prop_904 at full scale with yupei and dong. Click_yuan
 * moves state 0 to 1 and Use_909 sets state 2. Both rebuild the view through OpenInit, so the
 * stored state decides what is shown.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_xuanwuService : ViewWindowService {
	public static Pass9_xuanwuService instance;
    private Pass9Data data;
    public GameObject prop_904;
    public GameObject oucao;
    public GameObject yupei;
    public PropUseButtonService use_909;
    public GameObject dong;

    private DG.Tweening.Sequence timeSeq;
 
    public override void ChangeView_close() {
        base.ChangeView_close();
    }

    protected override void OpenInit() {
        base.OpenInit();
        data = Pass9Service.instance.data;
        // Resetting first leaves prop_904 at zero scale and yupei hidden in states 0 and 1.
        // use_909 gets 1 in states 0 and 2, and 0 in state 1.
        prop_904.transform.localScale = Vector3.zero;
        yupei.SetActive(false);
        if(data.yanshistate==0){
            use_909.init(1);
            oucao.SetActive(false);
            dong.SetActive(false);
        }else if(data.yanshistate==1){
            use_909.init(0);
            oucao.SetActive(true);
            dong.SetActive(false);
        }else if(data.yanshistate==2){
            use_909.init(1);
            prop_904.transform.localScale = Vector3.one;
            yupei.SetActive(true);
            dong.SetActive(true);
            
        }
    }
    public void Click_yuan(){
        if(data.yanshistate==0){
            data.yanshistate =1;
        }
        OpenInit();
    }
    public void Use_909(){
        data.yanshistate = 2;
        yupei.SetActive(true);
        OpenInit();
    }

    void Awake (){
        instance = this;
    }
}
