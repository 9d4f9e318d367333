/*
 * Handles an obstacle gated by data.useZzHb. While the flag is false, zhizhu, zhuwang and use_hb
 * are shown, and once it is set OpenInit hides all three. use_hb_true sets the flag, raises the
 * shared useHbTime count and adds 916 to propList. It then plays a sequence that animates anima_hb
 * and zhizhu, hides zhuwang and finally shows anima_mg and clicks its button. use_hb_false shows a
 * message and shakes zhizhu. Closing also calls Pass9Service.instance.init_zhizhu.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_zhizhuService : ViewWindowService {
    public GameObject zhizhu;
    public GameObject zhuwang;
    public GameObject use_hb;
    public Transform anima_hb;
    public Transform anima_mg;
    private Pass9Data data;

    public DG.Tweening.Sequence trueSeq;
    private DG.Tweening.Sequence falseSeq;

    public override void ChangeView_close() {
        Pass9Service.instance.init_zhizhu();      
        base.ChangeView_close();
    }

    protected override void OpenInit() {
        base.OpenInit();
        data = Pass9Service.instance.data;
        zhizhu.transform.localPosition = Vector3.zero;
        anima_hb.localPosition = Vector3.zero;
        anima_mg.localPosition = Vector3.zero;
        anima_hb.gameObject.SetActive(false);
        anima_mg.gameObject.SetActive(false);
        if(data.useZzHb){
            zhizhu.SetActive(false);
            zhuwang.SetActive(false);
            use_hb.SetActive(false);
        }else{
            zhizhu.SetActive(true);
            zhuwang.SetActive(true);
            use_hb.SetActive(true);
        }
    }

    public void use_hb_true(){
        use_hb.SetActive(false);
        data.useZzHb = true;
        data.useHbTime++;
        data.propList.Add(916);

        // Kills the previous sequence so two runs never drive anima_hb at the same time.
        if(trueSeq!=null){
            trueSeq.Kill(false);
        }
        trueSeq = DOTween.Sequence();
        trueSeq.AppendCallback(()=>{
            anima_hb.gameObject.SetActive(true);
        }).Append(anima_hb.DOLocalMove(new Vector3(-20,-20,0),0.5f).SetLoops(4,LoopType.Yoyo).SetEase(Ease.Linear)).Insert(1,zhizhu.transform.DOLocalMove(new Vector3(-200,-250,0),1)).AppendCallback(()=>{
            anima_hb.gameObject.SetActive(false);
            zhuwang.SetActive(false);
        }).AppendCallback(()=>{
            anima_mg.gameObject.SetActive(true);
            anima_mg.GetComponent<PropButtonService>().buttonClick_click();
        });
    }

    public void use_hb_false(){
        GuidanceNotesService.instance.play("唔，好可怕！",true);
        // Resetting the position first makes every shake start from zero. Four yoyo loops of the
        // move to (-5,-25) end back at the start.
        zhizhu.transform.localPosition = Vector3.zero;
        if(falseSeq!=null){
            falseSeq.Kill(false);
        }
        falseSeq = DOTween.Sequence();
        falseSeq.Append(zhizhu.transform.DOLocalMove(new Vector3(-5,-25,0),0.3f).SetLoops(4,LoopType.Yoyo).SetEase(Ease.Linear));
    }

    public override void CloseShow (bool isReturnToLastView = true) {
        base.CloseShow (isReturnToLastView);
    }
}
