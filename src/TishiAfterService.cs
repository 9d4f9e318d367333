/*
 * Shows and hides one panel; the return button hides it through CloseShow.
 */
using UnityEngine;
using DG.Tweening;

public class TishiAfterService : MonoBehaviour
{
    public GameObject mainObj;

    public void OpenShow()
    {
        mainObj.SetActive(true);
    }

    public void ButtonClick_Return()
    {
        CloseShow();
    }

    public void CloseShow()
    {
        mainObj.SetActive(false);
    }
}
