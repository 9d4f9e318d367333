// Starts the game the way the engine would: builds the main scene, runs the frame loop, sends a few
// clicks and prints what each one shows. Every result comes from the game's own classes.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Shared by Main and LastClip.
    /// </summary>
    static MainScene s;

    public static void Main()
    {
        // This is not a restart, so PlayerPrefs start empty and both volumes read their default of
        // 1.
        s = new MainScene();
        s.desk.setPassToMainView();
        Show("start", "main view " + s.desk.deskUI.mainViewObj.activeSelf + ", top bar menu for the main view " + s.top.menuObj_main.activeSelf);

        // Close, sound, share and the other menu buttons sit under the menu object. Click reaches
        // them only while that object is active in the hierarchy.
        s.Click("setting");
        Show("click setting", "menu open " + s.top.menuObj.activeSelf + ", arrow " + s.top.jiantou.eulerAngles + ", played " + LastClip());

        s.Click("sound");
        Engine.Step();
        SettingSoundTCService setting = s.scene.getSettingSoundTCService(s.desk.deskUI.mainTransform);
        Show("click sound", "sound settings open " + setting.mainObj.activeSelf + ", music " + setting.musicSlider.value + ", sound " + setting.soundSlider.value);
        setting.musicSlider.value = 0.4f;
        Show("drag music slider to 0.4", "music volume " + s.sound.musicVolume + ", music source " + s.sound.musicSource.volume);
        setting.buttonClick_Close();

        s.Click("share");
        // Run(1f) steps 60 frames of 1/60 s, since ceil(60 - 0.001) is 60.
        Engine.Run(1f);
        Show("click share", "notice \"" + s.notesBox.label.text + "\" shown " + s.notesBox.mainObj.activeSelf);

        s.desk.enterPass(3);
        Show("enter level 3", "level " + s.desk.mainData.curLeave + ", top bar menu for a level " + s.top.menuObj_pass.activeSelf);
        s.branches.OpenShow(null, false, true);
        Engine.Step();
        s.Click("setting");
        s.Click("close");
        s.branches.dizhiModels[0].gameObject.SendMessage("OnClick");
        Vector3 cell = s.branches.dizhiGeziModel[5].transform.position;
        // Mouse down and mouse up are set in separate Steps, because each Step ends the input
        // frame.
        Input.SetMouse(cell, true);
        Engine.Step();
        Input.SetMouse(cell, false);
        Engine.Step();
        // parent.parent is used because the branch sits under a cell's Anchor, whose parent is the
        // cell.
        Show("choose branch 0, press cell 5", "branch 0 now in " + s.branches.dizhiModels[0].transform.parent.parent.name + ", saved cells " + string.Join(",", PassThreeService.instance.data.hxSpPosIds));

        s.Click("setting");
        s.Click("exit");
        Show("click exit", "main view " + s.desk.deskUI.mainViewObj.activeSelf + ", level scene shown " + s.passes[2].mainObj.activeSelf + ", played " + LastClip());
    }

    static string LastClip()
    {
        // Returns the name of the last clip soundSource played; Last throws if nothing has played
        // yet.
        return s.sound.soundSource.played.Last().Key.name;
    }

    static void Show(string action, string result)
    {
        Console.WriteLine("> " + action + ": " + result);
    }
}
