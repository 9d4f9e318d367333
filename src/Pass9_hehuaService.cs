using UnityEngine;
using DG.Tweening;

/// <summary>
/// Flower-order puzzle: flowers must be opened in the order given by correctArr; a wrong click
/// resets everything.
/// </summary>
public class Pass9_hehuaService : ViewWindowService
{

    public static Pass9_hehuaService instance;
    public Pass9_Modhehua[] hehua;
    public int clickid;
    public int[] correctArr;
    public GameObject prop_909;
    int correctCount;

    Pass9Data data;
    public override void ChangeView_close()
    {
        Pass9Service.instance.init_hh();
        base.ChangeView_close();
    }

    protected override void OpenInit()
    {
        base.OpenInit();
        data = Pass9Service.instance.data;

        if (data.ishehua)
        {
            prop_909.SetActive(true);

            for (int i = 0; i < hehua.Length; i++)
            {
                hehua[i].open();
            }
            return;
        }
        prop_909.SetActive(false);
        error();
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// correctCount counts correct clicks after the first. On the sixth correct click it is already 5,
    /// so the puzzle is solved and correctArr needs at least six entries.
    /// </summary>
    public void correct()
    {
        if (correctCount == 5)
        {
            data.ishehua = true;
            prop_909.SetActive(true);
            return;
        }
        correctCount++;
        clickid = correctArr[correctCount];
    }
    public void error()
    {
        for (int i = 0; i < hehua.Length; i++)
        {
            hehua[i].reset();
        }
        correctCount = 0;
        clickid = correctArr[0];
    }
}
