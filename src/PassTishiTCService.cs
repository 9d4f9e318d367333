/*
 * Popup that shows the hint object for one level, hides the others and then opens.
 */
using UnityEngine;

public class PassTishiTCService : PopupWindow_Puzzle
{
    public GameObject[] passShowObjs;

    public void openShow(int _curPass)
    {
        // Slot 0 is never touched, and a _curPass outside 1..Length-1 leaves every other slot
        // hidden.
        for (int i = 1; i < passShowObjs.Length; i++)
        {
            if (i == _curPass)
            {
                passShowObjs[i].SetActive(true);
            }
            else
            {
                passShowObjs[i].SetActive(false);
            }
        }
        this.openWindows(null, false, true, true);
    }
}
