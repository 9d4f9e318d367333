/*
 * Tests for the top bar of a MainScene. They cover which menu set openShow shows, how the setting
 * menu opens and closes, and the two-step hot key. They also cover the sound popup, which reads
 * and writes stored volumes, and the share and about notices. Each test builds a fresh MainScene
 * and drives it mostly through Click and top-bar calls, then checks active flags, rotations,
 * slider values and played clips.
 */
using UnityEngine;
using Xunit;

public class TopBarTests
{
    [Fact]
    public void OpenShowShowsTheMenuSetOfTheMainViewOrOfALevel()
    {
        MainScene s = new MainScene();
        // Argument 0 selects the main-view set; 1 selects the level set, which also shows
        // tishiObj.
        s.top.openShow(0);
        Assert.True(s.top.menuObj_main.activeSelf);
        Assert.False(s.top.menuObj_pass.activeSelf);
        Assert.False(s.top.tishiObj.activeSelf);
        s.top.openShow(1);
        Assert.False(s.top.menuObj_main.activeSelf);
        Assert.True(s.top.menuObj_pass.activeSelf);
        Assert.True(s.top.tishiObj.activeSelf);
    }

    [Fact]
    public void SettingOpensMenuWithArrowTurnedAndCloseTurnsItBack()
    {
        MainScene s = new MainScene();
        s.desk.setPassToMainView();
        // Opening the menu sets jiantou to z 180 and plays yx_button; close returns it to 0.
        s.Click("setting");
        Assert.True(s.top.menuObj.activeSelf);
        Assert.Equal(180f, s.top.jiantou.eulerAngles.z);
        Assert.Equal("yx_button", s.LastClip());
        s.Click("close");
        Assert.False(s.top.menuObj.activeSelf);
        Assert.Equal(0f, s.top.jiantou.eulerAngles.z);
    }

    [Fact]
    public void HotKeyClosesAnOpenMenuFirstThenLeavesTheLevel()
    {
        MainScene s = new MainScene();
        // After enterPass(2) the test expects passes[1] to be the shown level.
        s.desk.enterPass(2);
        s.Click("setting");
        // The first hot key only closes the menu and leaves the level shown; the second leaves the
        // level for the main view.
        s.top.checkHotKeyState();
        Assert.False(s.top.menuObj.activeSelf);
        Assert.True(s.passes[1].mainObj.activeSelf);
        s.top.checkHotKeyState();
        Assert.False(s.passes[1].mainObj.activeSelf);
        Assert.True(s.desk.deskUI.mainViewObj.activeSelf);
    }

    [Fact]
    public void SoundSettingsShowStoredVolumesAndAReopenedPopupShowsNewOnes()
    {
        MainScene s = new MainScene();
        s.desk.setPassToMainView();
        s.sound.setNewVolume_sound(0.5f);
        s.Click("setting");
        s.Click("sound");
        SettingSoundTCService setting = s.scene.getSettingSoundTCService(s.desk.deskUI.mainTransform);
        Assert.Same(s.desk.deskUI.mainTransform, setting.transform.parent);
        Assert.True(setting.mainObj.activeSelf);
        Assert.Equal(0.5f, setting.soundSlider.value);
        // Moving the slider changes musicSource volume at once, without waiting for close.
        setting.musicSlider.value = 0.25f;
        Assert.Equal(0.25f, s.sound.musicSource.volume);
        setting.buttonClick_Close();
        // Unity's overloaded == treats a destroyed object as null, so this checks that close
        // destroyed the popup.
        Assert.True(setting == null);
        s.Click("sound");
        // The reopened popup reads 0.25, which is also stored in PlayerPrefs under musicVolume.
        Assert.Equal(0.25f, s.scene.getSettingSoundTCService(s.desk.deskUI.mainTransform).musicSlider.value);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("musicVolume"));
    }

    [Fact]
    public void ShareAndAboutShowTheirNoticeAndPlayTheButtonClip()
    {
        MainScene s = new MainScene();
        s.desk.setPassToMainView();
        s.Click("setting");
        s.Click("share");
        Assert.Equal("分享：该功能暂时未开放！抱歉", s.notesBox.label.text);
        Engine.Run(5f);
        s.Click("about");
        Assert.Equal("关于我们：该功能暂未开放！抱歉", s.notesBox.label.text);
        // Three plays are expected, one each for the setting, share and about clicks.
        Assert.Equal(3, s.sound.soundSource.played.FindAll(p => p.Key.name == "yx_button").Count);
    }
}
