/*
 * Runs a rotation puzzle with three buttons whose angles are stored in the shared
 * Pass9Data.shizhuo array. While clicks are allowed, each button turns several buttons at once:
 * button 0 turns 0 and 1, button 1 turns all three, and button 2 turns 1 and 2. rotate0 turns by
 * 60 degrees, rotate1 by 72 and rotate2 by 90. Clicks are blocked until a turn's tween completes,
 * and CheckOver then shows the solved layout once all three stored angles are 0. OpenInit restores
 * the saved angles and the matching layout when the view opens.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_shizhuoService : ViewWindowService {
    private Pass9Data data;
 
    public override void ChangeView_close() {
        base.ChangeView_close();
    }

    protected override void OpenInit() {
        base.OpenInit();
        data = Pass9Service.instance.data;
        for(int i=0;i<shizhuoBT.Length;i++){
            shizhuoBT[i].transform.eulerAngles = new Vector3(0,0,data.shizhuo[i]);
        }
        // Any nonzero angle means the puzzle is unsolved: prop is hidden, di sits at zero and
        // clicks are allowed. Only when all three angles are 0 does the j==2 branch apply the
        // solved layout.
        for(int j=0;j<3;j++){
            if(data.shizhuo[j]!=0){
                prop.SetActive(false);
                di.transform.localPosition = Vector3.zero;
                isCanClick=true;
                break;
            }else{
                if(j==2){
                    prop.SetActive(true);
                    di.transform.localPosition = new Vector3(0,50,0);
                    isCanClick=false;
                }
            }
        }
        init_tu();
    }

    private void init_tu(){
        for(int i=0;i<5;i++){
            tu_zi[i].eulerAngles = Vector3.zero;
        }
    }

    private bool isCanClick = true;
    public UIButton[] shizhuoBT;
    public Transform[] tu_zi = new Transform[5];
    public GameObject prop;
    public Transform di;

    private void Start(){
       // Each handler clears isCanClick before turning, so further clicks during the one-second
       // tween are ignored.
       EventDelegate eventDelegate1 = new EventDelegate(() => {
            if(isCanClick){
                isCanClick = false;
                rotate0(); 
                rotate1();

            }
        }); 
       EventDelegate eventDelegate2 = new EventDelegate(() => {
            if(isCanClick){
                isCanClick = false;
                rotate0();
                rotate1();
                rotate2();  
            }
            
        }); 
       EventDelegate eventDelegate3 = new EventDelegate(() => {
            if(isCanClick){
                isCanClick = false;
                rotate1(); 
                rotate2(); 
            }
            
        }); 
       shizhuoBT[0].onClick.Add(eventDelegate1);
       shizhuoBT[1].onClick.Add(eventDelegate2);
       shizhuoBT[2].onClick.Add(eventDelegate3);
    }

    private void rotate0(){
        shizhuoBT[0].transform.DOLocalRotate(new Vector3(0,0,data.shizhuo[0]-60), 1f).OnComplete(()=>{
            isCanClick = true;
            CheckOver();
        });
        // The stored angle changes right after the tween starts and wraps by 360 on reaching -360.
        // Six turns of 60 reach -360, which becomes 0 again.
        data.shizhuo[0]-=60;
        if(data.shizhuo[0]<=-360){
            data.shizhuo[0]+=360;
        }
    }
    private void rotate1(){
        shizhuoBT[1].transform.DOLocalRotate(new Vector3(0,0,data.shizhuo[1]-72), 1f).OnComplete(()=>{
            isCanClick = true;
            CheckOver();
        });
        // At 72 degrees a turn, five turns reach -360 and wrap to 0.
        data.shizhuo[1]-=72;
        if(data.shizhuo[1]<=-360){
            data.shizhuo[1]+=360;
        }
    }
    private void rotate2(){
        // On every tween update the five tu_zi transforms are reset to zero world rotation, so
        // they do not turn with this button.
        shizhuoBT[2].transform.DOLocalRotate(new Vector3(0,0,data.shizhuo[2]-90), 1f).OnUpdate(()=>{
            init_tu();
        }).OnComplete(()=>{
            isCanClick = true;
            CheckOver();
        });
        data.shizhuo[2]-=90;
        if(data.shizhuo[2]<=-360){
            data.shizhuo[2]+=360;
        }
    }

    /// <summary>
    /// Returns at the first nonzero angle. When all three angles are 0, it shows prop, raises di by
    /// 50 over one second and blocks further clicks.
    /// </summary>
    private void CheckOver(){
        for(int z=0;z<3;z++){
            if(data.shizhuo[z]!=0){
                return;
            }else{
                if(z==2){
                    prop.SetActive(true);
                    di.transform.localPosition = Vector3.zero;
                    di.transform.DOLocalMoveY(50,1);
                    isCanClick = false;
                }
            }
        }
    }
}
