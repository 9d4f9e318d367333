using UnityEngine;
using Xunit;

public class TopBarTests
{
    [Fact]
    public void SettingOpensMenuWithArrowTurnedAndCloseTurnsItBack()
    {
        MainScene s = new MainScene();
        s.desk.setPassToMainView();
        s.Click("setting");
        Assert.True(s.top.menuObj.activeSelf);
        Assert.Equal(180f, s.top.jiantou.eulerAngles.z);
        Assert.Equal("yx_button", s.LastClip());
        s.Click("close");
        Assert.False(s.top.menuObj.activeSelf);
        Assert.Equal(0f, s.top.jiantou.eulerAngles.z);
    }
}
