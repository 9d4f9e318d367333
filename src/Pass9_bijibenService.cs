/*
 * Shows a four-page notebook. OpenInit scales the window in from half size and shows the page at
 * pageIndex. Click_L and Click_R step the index and start fanye, which shows a page-turn image for
 * 0.3 seconds before switching pages. checkJiantou hides whichever arrow would step outside the
 * range 0 to 3. Click_L sets iscanclick to false while a turn runs, and fanye's last callback sets
 * it back to true.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_bijibenService : ViewWindowService
{
    Pass9Data data;
    public GameObject[] shu;
    public GameObject fanshu;
    public GameObject jiantouL;
    public GameObject jiantouR;
    /// <summary>
    /// pageIndex is never reset, so reopening the window shows the last page viewed.
    /// </summary>
    int pageIndex;
    bool iscanclick=true;
    Sequence timeSeq;
    public override void ChangeView_close()
    {
        Pass9Service.instance.init_bjb();
        base.ChangeView_close();
    }

    protected override void OpenInit()
    {
        base.OpenInit();
        data = Pass9Service.instance.data;

        mainObj.transform.localScale = Vector3.one * 0.5f;
        mainObj.transform.DOScale(1, 1).SetEase(Ease.OutBack);

        // The page count is fixed at four entries of shu, both here and in fanye.
        for(int i = 0; i < 4; i++)
        {
            shu[i].SetActive(false);
        }
        fanshu.SetActive(false);
        shu[pageIndex].SetActive(true);
        checkJiantou();
        iscanclick = true;
    }
    public void Click_L()
    {
        if(iscanclick)
        {
            // Returning at page 0 keeps pageIndex from going below 0, so the clamp after the
            // decrement never changes it.
            if(pageIndex == 0)
            {
                return;
            }
            iscanclick = false;

            pageIndex--;
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            fanye();
            checkJiantou();
        }
    }
    public void Click_R()
    {
        // At the last page, index 3, the click does nothing.
        if (pageIndex == 3)
        {
            return;
        }
        iscanclick = false;
        pageIndex++;

        if (pageIndex > 3)
        {
            pageIndex = 3;
        }
        fanye();
        checkJiantou();
    }
    void fanye()
    {
        // Killing an unfinished turn drops its pending callbacks, so only the newest turn switches
        // the page.
        if (timeSeq != null)
        {
            timeSeq.Kill();
        }

        timeSeq = DOTween.Sequence();
        timeSeq.AppendCallback(() => 
        {
            fanshu.SetActive(true);
        }).AppendInterval(0.3f).AppendCallback(() =>
        {
            for (int i = 0; i < 4; i++)
            {
                shu[i].SetActive(false);
            }
            fanshu.SetActive(false);
            // pageIndex is read when this callback runs, 0.3 seconds later, so rapid turns show
            // the latest index.
            shu[pageIndex].SetActive(true);
            iscanclick = true;
            });

    }
    void checkJiantou()
    {
        // For example, pageIndex 0 shows only the right arrow, 3 shows only the left, and 1 or 2
        // shows both.
        if(pageIndex==0)
        {
            jiantouL.SetActive(false);
            jiantouR.SetActive(true);
            return;
        }
        if (pageIndex == 3)
        {
            jiantouL.SetActive(true);
            jiantouR.SetActive(false);
            return;
        }
        jiantouL.SetActive(true);
        jiantouR.SetActive(true);

    }
    public override void CloseShow(bool isReturnToLastView=true)
    {
        // Killing timeSeq on close keeps a pending page switch from running after the window has
        // closed.
        if (timeSeq != null)
        {
            timeSeq.Kill();
        }
        base.CloseShow(isReturnToLastView);
    }
}
