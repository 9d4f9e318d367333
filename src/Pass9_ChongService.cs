/*
 * Runs a puzzle in which three insect pieces are moved onto nine leaf cells. OpenInit places each
 * chong at the leaf named by its saved index in data.chongPoint. Pass9_Modchong and Pass9_Modye
 * handle the clicks that select and move pieces. checkOver ends the game once every saved index
 * matches correct. The static instance, set in Awake, is how those click scripts reach this window
 * and its selection state.
 */
using UnityEngine;

public class Pass9_ChongService : ViewWindowService
{
    public static Pass9_ChongService instance;
    public Pass9Data data;
    public Pass9_Modye[] ye = new Pass9_Modye[9];
    public Pass9_Modchong[] chong = new Pass9_Modchong[3];
    public Pass9_Modchong selectchong;
    public Pass9_Modye selectye;
    public int[] correct = new int[3];

    public override void ChangeView_close()
    {
        Pass9Service.instance.init_ts();
        base.ChangeView_close();
    }

    protected override void OpenInit()
    {
        base.OpenInit();
        data = Pass9Service.instance.data;

        selectchong = null;

        // The loop bound comes from data.chongPoint, but it indexes chong, which has three
        // entries.
        for (int i = 0; i < data.chongPoint.Length; i++)
        {
            chong[i].transform.position = ye[data.chongPoint[i]].transform.position;
        }

        for (int i = 0; i < chong.Length; i++)
        {
            chong[i].transform.localScale = Vector3.one;
        }
        selectchong = null;
        selectye = null;
    }

    void Awake()
    {
        instance = this;
    }

    public void checkOver()
    {
        // Returns on the first mismatch, so reaching i == 2 means indices 0 to 2 all matched. For
        // example, chongPoint {4,7,1} against correct {4,7,1} calls gameOver.
        for (int i = 0; i < 3; i++)
        {

            if(data.chongPoint[i] != correct[i])
            {
                return;
            }
            if(i==2)
            {
                gameOver();
            }
        }
    }
    void gameOver()
    {
        // Sets the ischong flag in the shared Pass9 data before the window closes.
        data.ischong = true;
        ButtonClick_Close();
    }
}
