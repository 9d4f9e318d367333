/*
 * Checks the popups and small UI helpers: the reset and quit confirmations built by tishi, the
 * generic confirm window, level hint pages, the floating notice, dialog buttons, the after-hint
 * window, the note box, page arrows with the loading screen, the stepped scroll view, the old-TV
 * texture scroll and the numeral lookup. Each test makes its own MainScene, and some add a single
 * component with MainScene.Add and wire its fields before calling it. Destroyed windows are
 * checked with ==, which UnityEngine.Object overloads to report a destroyed object as null.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PopupTests
{
    [Fact]
    public void ResetAndQuitPopupsAreBuiltOnceRebuiltAfterCancelAndQuitAsksTheEngineToQuit()
    {
        MainScene s = new MainScene();
        s.desk.setPassToMainView();
        s.Click("setting");
        // Reset builds the confirmation under tishi and shows it with its message.
        s.Click("reset");
        NewGameTCService newGame = s.tishi.getNewGameTCService();
        Assert.Equal("你确信要重新开始游戏吗?这将擦除已有的游戏记录!", newGame.label.text);
        Assert.True(newGame.mainObj.activeInHierarchy);
        Assert.Same(s.tishi.transform, newGame.transform.parent);
        // Cancel destroys the window, so the next get builds a new one.
        newGame.buttonClick_quxiao();
        Assert.True(newGame == null);
        Assert.NotSame(newGame, s.tishi.getNewGameTCService());
        s.Click("quit");
        // The quit window is built once, and both gets return it; confirming requests quit and
        // destroys it.
        QuitGameTCService quit = s.tishi.getQuitGameTCService();
        Assert.Same(quit, s.tishi.getQuitGameTCService());
        quit.buttonClick_queding();
        Assert.True(Application.isQuitRequested);
        Assert.True(quit == null);
    }

    [Fact]
    public void TishiConfirmQuitsAndLeavesTheWindowOpen()
    {
        MainScene s = new MainScene();
        TishiTCService tishiTC = s.tishi.getTishiTCService();
        tishiTC.openWindows("退出?");
        // The generic confirm also requests quit but leaves its window open; only cancel destroys
        // it.
        tishiTC.buttonClick_queding();
        Assert.True(Application.isQuitRequested);
        Assert.True(tishiTC.mainObj.activeSelf);
        tishiTC.buttonClick_quxiao();
        Assert.True(tishiTC == null);
    }

    [Fact]
    public void PassTishiShowsOnlyTheHintPageOfTheLevel()
    {
        new MainScene();
        PassTishiTCService passTishi = MainScene.Add<PassTishiTCService>("PassTishi", null);
        passTishi.mainObj = MainScene.Go("Window", passTishi.transform, false);
        passTishi.passShowObjs = new GameObject[4];
        for (int i = 0; i < 4; i++) passTishi.passShowObjs[i] = MainScene.Go("Page" + i, passTishi.mainObj.transform);
        // openShow(2) is expected to leave pages 0 and 2 active and hide 1 and 3.
        passTishi.openShow(2);
        Assert.True(passTishi.mainObj.activeSelf);
        Assert.Equal(new[] { true, false, true, false }, System.Array.ConvertAll(passTishi.passShowObjs, o => o.activeSelf));
    }

    [Fact]
    public void FloatingNoticeSizesItsBackgroundThenDriftsUpFadesAndHides()
    {
        MainScene s = new MainScene();
        TishiFCService notice = s.tishi.getTishiFCService();
        // A label width of 200 gives a background 30 wider, 230.
        notice.contentLabel.width = 200;
        notice.openTishiWindows("已获得道具");
        Assert.Equal(230, notice.contentSprite.width);
        Assert.True(notice.mainObj.activeSelf);
        // Partway through, the notice is between 0 and 100 in y and partly faded. By 2.75 s it
        // sits at 100, fully transparent and hidden.
        Engine.Run(1.75f);
        Assert.InRange(notice.mainObj.transform.localPosition.y, 1f, 99f);
        Assert.InRange(notice.uiPanel.alpha, 0.01f, 0.99f);
        Engine.Run(1f);
        Assert.Equal(100f, notice.mainObj.transform.localPosition.y);
        Assert.Equal(0f, notice.uiPanel.alpha);
        Assert.False(notice.mainObj.activeSelf);
        // A second message 2 s after the first restarts the notice: 0.6 s later it is shown at
        // full alpha.
        notice.openTishiWindows("第一条");
        Engine.Run(2f);
        notice.openTishiWindows("第二条");
        Engine.Run(0.6f);
        Assert.True(notice.mainObj.activeSelf);
        Assert.Equal(1f, notice.uiPanel.alpha);
    }

    [Fact]
    public void DialogButtonShowsItsLabelAndRunsItsCallbackWithTheMarkOrOnlyCloses()
    {
        new MainScene();
        // The table is added first so that instance_Puzzle can supply button labels.
        MainScene.Add<TishiDictoryTable>("Table", null);
        WYTishiTCService dialog = MainScene.Add<WYTishiTCService>("Dialog", null);
        dialog.mainObj = MainScene.Go("Window", dialog.transform);
        TishiButtonModel button = MainScene.Add<TishiButtonModel>("Button", dialog.mainObj.transform);
        button.label = button.gameObject.AddComponent<UILabel>();
        List<int> marks = new List<int>();
        // Button 1 carries marks.Add as its callback with mark 7; clicking passes 7 to it and
        // closes the dialog.
        WYTishiButtonData data = new WYTishiButtonData { buttonNumber = 1, callBackHander = marks.Add, callBackMark = 7 };
        button.showButtonLabel(dialog, TishiDictoryTable.instance_Puzzle.getButtonContent(data.buttonNumber), data);
        Assert.Equal("确定", button.label.text);
        button.clickButton();
        Assert.Equal(new[] { 7 }, marks);
        Assert.False(dialog.mainObj.activeSelf);
        dialog.mainObj.SetActive(true);
        // Button number -1 gets the other label. Clicking it only closes the dialog, and marks
        // keeps its single entry.
        button.showButtonLabel(dialog, TishiDictoryTable.instance_Puzzle.getButtonContent(-1), new WYTishiButtonData { buttonNumber = -1 });
        Assert.Equal("取消", button.label.text);
        button.clickButton();
        Assert.False(dialog.mainObj.activeSelf);
        Assert.Single(marks);
    }

    [Fact]
    public void AfterHintOpensAndCloses()
    {
        new MainScene();
        TishiAfterService after = MainScene.Add<TishiAfterService>("After", null);
        after.mainObj = MainScene.Go("Window", after.transform, false);
        after.OpenShow();
        Assert.True(after.mainObj.activeSelf);
        after.ButtonClick_Return();
        Assert.False(after.mainObj.activeSelf);
    }

    [Fact]
    public void HintBoxFadesInIgnoresNewLinesFor2Point5SecondsAndHides()
    {
        MainScene s = new MainScene();
        // A 25-character line makes the background 76 high. After the 1.1 s fade-in the label is
        // at alpha 1 and the background at 0.6.
        s.notes.play("一二三四五六七八九十一二三四五六七八九十一二三四五");
        Assert.Equal(76, s.notesBox.diSprite.height);
        Engine.Run(1.1f);
        Assert.Equal(1f, s.notesBox.label.alpha);
        Assert.Equal(0.6f, s.notesBox.diSprite.alpha);
        // A line played while the box is up is dropped, and the first line stays.
        s.notes.play("新的一行");
        Assert.StartsWith("一二三", s.notesBox.label.text);
        Engine.Run(4f);
        Assert.False(s.notesBox.mainObj.activeSelf);
        // Once the box has hidden, a new line is shown.
        s.notes.play("新的一行");
        Assert.Equal("新的一行", s.notesBox.label.text);
        Engine.Run(4f);
        // Without a background sprite the box still fades its label in.
        s.notesBox.diSprite = null;
        s.notes.play("无底");
        Engine.Run(1.1f);
        Assert.Equal(1f, s.notesBox.label.alpha);
    }

    [Fact]
    public void PageArrowsMoveBetweenScenePartsThroughTheLoadingScreen()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        // Starting at part 0 hides the left arrow.
        s.changPage.init(0);
        Assert.False(s.changPage.jiantou_left.activeSelf);
        // Right plays the click and shows the loading screen. 0.6 s later it switches to part 1
        // and swaps which arrows show.
        s.changPage.buttonClick_right();
        Assert.Equal("yx_click", s.LastClip());
        Assert.True(s.loading.loadingObj.activeSelf);
        Assert.False(s.changPage.scenePartObjs[1].activeSelf);
        Engine.Run(0.6f);
        Assert.False(s.loading.loadingObj.activeSelf);
        Assert.True(s.changPage.scenePartObjs[1].activeSelf);
        Assert.False(s.changPage.scenePartObjs[0].activeSelf);
        Assert.True(s.changPage.jiantou_left.activeSelf);
        Assert.False(s.changPage.jiantou_right.activeSelf);
        s.changPage.init(1);
        s.changPage.buttonClick_left();
        Engine.Run(0.6f);
        Assert.True(s.changPage.scenePartObjs[0].activeSelf);
        Assert.False(s.changPage.scenePartObjs[1].activeSelf);
    }

    [Fact]
    public void ScrollViewMovesInStepsAndFadesTheArrowAtEachEnd()
    {
        new MainScene();
        MoveScrollViewService scroll = MainScene.Add<MoveScrollViewService>("Scroll", null);
        scroll.scrollViewPanel = MainScene.Add<UIPanel>("Panel", scroll.transform);
        scroll.leftButton = MainScene.Add<UIButton>("Left", scroll.transform);
        scroll.rightButton = MainScene.Add<UIButton>("Right", scroll.transform);
        scroll.leftBtSprite = scroll.leftButton.gameObject.AddComponent<UISprite>();
        scroll.rightBtSprite = scroll.rightButton.gameObject.AddComponent<UISprite>();
        // The drag area is 2048, each step 600 and the speed 512. One right move ends at x -512,
        // the right end, so the right button is disabled and faded to 0 while the left is enabled
        // at 1.
        scroll.maxWidthForDragArea = 2048;
        scroll.everyMoveDistance = 600;
        scroll.moveSpeed = 512;
        Engine.Step();
        scroll.buttonClick_rightMove();
        Engine.Run(1.5f);
        Assert.Equal(-512f, scroll.scrollViewPanel.transform.localPosition.x);
        Assert.False(scroll.rightButton.enabled);
        Assert.Equal(0f, scroll.rightBtSprite.alpha);
        Assert.True(scroll.leftButton.enabled);
        Assert.Equal(1f, scroll.leftBtSprite.alpha);
        // A left move of 600 from -512 reaches 88, read from the panel's clipOffset as -88, and
        // re-enables right; a second left move reaches the left end.
        scroll.buttonClick_leftMove();
        Engine.Run(1.5f);
        Assert.Equal(-88f, scroll.scrollViewPanel.clipOffset.x, 0.01f);
        Assert.True(scroll.rightButton.enabled);
        Assert.Equal(1f, scroll.rightBtSprite.alpha);
        scroll.buttonClick_leftMove();
        Engine.Run(1.5f);
        Assert.False(scroll.leftButton.enabled);
        Assert.Equal(0f, scroll.leftBtSprite.alpha);
    }

    [Fact]
    public void OldTvScrollsItsTextureAndWrapsToZeroPastOne()
    {
        new MainScene();
        EffectOldTV tv = MainScene.Add<EffectOldTV>("TV", null);
        tv.effectTexture = tv.gameObject.AddComponent<UITexture>();
        // Only the y offset scrolls, since isOpenY is set. At speed 0.25 in 0.05 s frames it reads
        // 0.75 after 0.2 s, and after 0.1 s more it has passed 1 and wrapped to 0.
        tv.isOpenY = true;
        tv.speed = 0.25f;
        Engine.Run(0.2f, 0.05f);
        Assert.Equal(0f, tv.effectTexture.uvRect.x);
        Assert.Equal(0.75f, tv.effectTexture.uvRect.y);
        Engine.Run(0.1f, 0.05f);
        Assert.Equal(0f, tv.effectTexture.uvRect.y);
    }

    [Fact]
    public void ChineseNumeralsCoverZeroToTenOnly()
    {
        // Numerals exist for 0 to 10; 11 gets an empty string.
        Assert.Equal("零", MyUtils.getChineseNumberical(0));
        Assert.Equal("拾", MyUtils.getChineseNumberical(10));
        Assert.Equal("", MyUtils.getChineseNumberical(11));
    }
}
