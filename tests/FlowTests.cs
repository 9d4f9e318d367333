/*
 * Drives a whole MainScene through clicks, key presses and timed engine steps, and checks where
 * exit and Escape lead, what is saved and reset, and how the level 3 puzzles solve and close. Each
 * test builds a fresh scene. Tests that build it with true expect records and the bag saved by the
 * scene before to be read back. Levels are opened by number through desk.enterPass, while passes
 * is indexed from zero, so level 9 is passes[8]. Engine.Step and Engine.Run advance frames and
 * seconds, which timed closings and Input's one-frame Down states depend on.
 */
using UnityEngine;
using Xunit;

public class FlowTests
{
    [Fact]
    public void ExitGoesToTheMainViewUpToLevel9OrInALocalTestAndToLevelSelectionAfter()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(9);
        s.Click("setting");
        s.Click("exit");
        Assert.True(s.desk.deskUI.mainViewObj.activeSelf);
        Assert.False(s.passes[8].mainObj.activeSelf);
        Assert.False(s.top.menuObj_pass.activeSelf);
        // With emotionID 1, the selection shown on exiting level 10 should show only the second of
        // the three emotion pages, as checked below.
        s.desk.mainData.emotionID = 1;
        s.desk.enterPass(10);
        s.top.buttonClick_exit();
        Assert.True(s.desk.deskUI.chosePassObj.activeSelf);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(s.desk.deskUI.emotionPassObjs, o => o.activeSelf));
        // A local level test sends even level 10 back to the main view.
        s.config.isLocalLevelTest = true;
        s.desk.enterPass(10);
        s.top.buttonClick_exit();
        Assert.True(s.desk.deskUI.mainViewObj.activeSelf);
    }

    [Fact]
    public void LeavingALevelSavesTheRecordThatARestartedGameReads()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(4);
        // Leaving through the level-selection button is the first path. The setting-menu exit
        // below is the second, and its save is what the rebuilt scene must read.
        s.top.buttonClick_toChosePass();
        Assert.True(s.desk.deskUI.chosePassObj.activeSelf);
        s.desk.enterPass(4);
        // Set straight on the data without saving: only leaving the level is expected to store it.
        PassTwoService.instance.data.openDoorCount = 2;
        s.Click("setting");
        s.Click("exit");
        s = new MainScene(true);
        s.desk.enterPass(4);
        Assert.Equal(2, PassTwoService.instance.data.openDoorCount);
    }

    [Fact]
    public void TheBagIsKeptAcrossARestartALevelResetTakesItsItemsAndAGameResetAll()
    {
        MainScene s = new MainScene();
        // Item ids hold the level in their hundreds, as 1601 for level 16 and 501 for level 5, so
        // resetting level 16 should take 1601 alone.
        s.inventory.addItem(1601);
        s.inventory.addItem(501);
        s = new MainScene(true);
        s.desk.enterPass(16);
        s.Click("setting");
        s.Click("reset");
        s.tishi.getNewGameTCService().buttonClick_queding();
        Assert.Equal(new[] { 501 }, s.inventory.inventoryItemList.ConvertAll(x => x.Inventory.Id));
        // Exiting first puts the second reset on the main view, where it clears the whole game,
        // bag included.
        s.Click("setting");
        s.Click("exit");
        s.Click("setting");
        s.Click("reset");
        s.tishi.getNewGameTCService().buttonClick_queding();
        Assert.Empty(new MainScene(true).inventory.inventoryItemList);
    }

    [Fact]
    public void OpeningALevelBringsItsSceneIntoTheStateOfItsData()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        // Solving wardrobe puzzle 2 opens yiguiOpenObjs[1]; the level reset must hide it again.
        PassThreeService.instance.finishiYiguiJiemi(2);
        s.desk.resetGameCurPass();
        Assert.False(PassThreeService.instance.yiguiOpenObjs[1].activeSelf);
        // Flags are set on each level's data directly, not by playing, while another level is
        // open. Reentering each level below must show them in the scene.
        PassThreeService.instance.data.isGameOver_dzq = true;
        s.desk.enterPass(4);
        PassTwoService.instance.data.isGameOver_bookcaseLock = true;
        s.desk.enterPass(9);
        Pass9Service p = Pass9Service.instance;
        p.data.ischong = p.data.useZzHb = true;
        s.desk.enterPass(3);
        Assert.True(PassThreeService.instance.yiguiOpenObjs[0].activeSelf);
        s.desk.enterPass(4);
        BookcaseService b = PassTwoService.instance.bookcaseService;
        Assert.True(b.guiziOpenObjs[3].activeSelf && !b.guiziCloseObjs[3].activeSelf);
        s.desk.enterPass(9);
        Assert.True(p.ts_overObj.activeSelf && !p.hh_overObj.activeSelf && !p.zhizhuObj.activeSelf);
    }

    [Fact]
    public void EscapeClosesTheOpenMenuFirstThenLeavesTheLevel()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        s.Click("setting");
        // In the first pass Escape closes the setting menu and the level stays open. In the
        // second, with no menu open, Escape leaves the level.
        for (int i = 0; i < 2; i++)
        {
            Assert.True(s.passes[2].mainObj.activeSelf);
            Input.SetKey(KeyCode.Escape);
            // The key is held for one step and released for another, because GetKeyDown is true
            // only while the key differs from the one kept at the previous frame's end.
            Engine.Step();
            Input.SetKey(KeyCode.None);
            Engine.Step();
            Assert.False(s.top.menuObj.activeSelf);
        }
        Assert.True(s.desk.deskUI.mainViewObj.activeSelf);
    }

    [Fact]
    public void AnOpenMenuBlocksDraggingInALevelAndClosingItAllowsIt()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        s.branches.OpenShow(null, false, true);
        Engine.Step();
        s.branches.dizhiModels[0].gameObject.SendMessage("OnClick");
        s.Click("setting");
        // With the menu open the press must not move branch 0, so its saved cell stays 0. After
        // closing, the same press moves it to cell 5 and reparents it there.
        Helpers.Press(s.branches.dizhiGeziModel[5].transform.position);
        Assert.Equal(0, PassThreeService.instance.data.hxSpPosIds[0]);
        s.Click("close");
        Helpers.Press(s.branches.dizhiGeziModel[5].transform.position);
        Assert.Equal(5, PassThreeService.instance.data.hxSpPosIds[0]);
        Assert.Same(s.branches.dizhiGeziModel[5].targetParentTransform, s.branches.dizhiModels[0].transform.parent);
    }

    [Fact]
    public void ResetFromTheMainViewErasesEveryRecordButTheSoundSettings()
    {
        MainScene s = new MainScene();
        // Volume is set before the reset so the test can check that musicVolume survives while
        // passRecord_3 does not.
        s.sound.setNewVolume_music(0.5f);
        s.desk.enterPass(3);
        PassThreeService.instance.data.isGameOver_dzq = true;
        s.desk.setEnterChoseRoom(0);
        PassThreeService.instance.saveRecordData();
        s.desk.setPassToMainView();
        s.Click("setting");
        s.Click("reset");
        s.tishi.getNewGameTCService().buttonClick_queding();
        Assert.Equal("WHomeReset", YMMgr.instance.events[YMMgr.instance.events.Count - 1]);
        Assert.Equal(0, s.desk.mainData.emotionState[0]);
        Assert.False(PlayerPrefs.HasKey("passRecord_3"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume"));
        s.desk.enterPass(3);
        Assert.False(PassThreeService.instance.data.isGameOver_dzq);
    }

    [Fact]
    public void ResetInALevelErasesThatLevelsRecordOnlyAndReopensIt()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(4);
        PassTwoService.instance.data.openDoorCount = 2;
        PassTwoService.instance.saveRecordData();
        s.desk.enterPass(3);
        PassThreeService.instance.data.isGameOver_dzq = true;
        s.Click("setting");
        s.Click("reset");
        // A reset inside a level asks with this level-only warning. Confirming erases level 3's
        // data and reopens it, and leaves level 4's saved record.
        Assert.Equal("你确信要重新开始游戏吗?这将擦除当前关卡已有的游戏记录!", s.tishi.getNewGameTCService().label.text);
        s.tishi.getNewGameTCService().buttonClick_queding();
        Assert.Equal("WPassReset", YMMgr.instance.events[YMMgr.instance.events.Count - 1]);
        Assert.False(PassThreeService.instance.data.isGameOver_dzq);
        Assert.True(s.passes[2].mainObj.activeSelf);
        Assert.True(PlayerPrefs.HasKey("passRecord_4"));
    }

    [Fact]
    public void ItemHintShowsThePickedUpItemsOfEachLevel()
    {
        MainScene s = new MainScene();
        for (int id = 1; id <= 21; id++)
        {
            s.desk.enterPass(id);
            s.Click("tishi");
            Assert.Equal("", s.itemInfo.infoLabel.text);
            // Each level's test item id is level times 100 plus 1, e.g. 301 for level 3. Marking
            // it picked up makes the hint show its text.
            PassManageService.instance_base.propHadPickupDic[id * 100 + 1] = true;
            s.Click("tishi");
            Assert.Equal("道具" + id + "：第" + id + "关的道具", s.itemInfo.infoLabel.text);
        }
    }

    [Fact]
    public void PicturePiecesSitInTheirSavedSlotsWithFramesOnlyWhereWrong()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        // Saved slots by piece: piece 0 in 2, piece 1 in 0, piece 2 in 4, piece 3 in 1. Against
        // the end cells 2 to 5 that the branches test solves to, only pieces 1 and 3 are out of
        // place, hence frames at indices 1 and 3.
        PassThreeService.instance.data.hxSpPosIds = new[] { 2, 0, 4, 1 };
        s.pictures.OpenShow(null, false, true);
        Assert.Same(s.pictures.hxShowTransforms[0], s.pictures.hxSpObj[1].transform.parent);
        Assert.Equal(new[] { 0f, 1f, 0f, 1f }, System.Array.ConvertAll(s.pictures.kuangSprites, k => k.alpha));
    }

    [Fact]
    public void EarthlyBranchesInTheirEndCellsLockEverythingAndOpenTheWardrobe()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        s.branches.OpenShow(null, false, true);
        Engine.Step();
        // Selecting branch 1 deselects branch 0, which goes back to scale one. Clicking 1 again
        // deselects it, so the press at cell 4 moves nothing.
        s.branches.dizhiModels[0].gameObject.SendMessage("OnClick");
        s.branches.dizhiModels[1].gameObject.SendMessage("OnClick");
        Assert.Equal(Vector3.one, s.branches.dizhiModels[0].scaleObj.transform.localScale);
        s.branches.dizhiModels[1].gameObject.SendMessage("OnClick");
        Helpers.Press(s.branches.dizhiGeziModel[4].transform.position);
        Assert.Equal(new[] { 0, 1, 2, 3 }, PassThreeService.instance.data.hxSpPosIds);
        // Moving from the last branch down keeps every target free: 3 goes to 5 and 2 to 4, then 1
        // to 3 and 0 to 2, the cells just left. Branch 0 first would land on branch 2.
        foreach (int i in new[] { 3, 2, 1, 0 })
        {
            s.branches.dizhiModels[i].gameObject.SendMessage("OnClick");
            Helpers.Press(s.branches.dizhiGeziModel[i + 2].transform.position);
        }
        Assert.Equal(new[] { 2, 3, 4, 5 }, PassThreeService.instance.data.hxSpPosIds);
        Assert.True(PassThreeService.instance.data.isGameOver_dzq);
        Assert.Equal("yx_jiemiSuccess", s.LastClip());
        Assert.True(PassThreeService.instance.yiguiOpenObjs[0].activeSelf);
        Assert.False(s.branches.dizhiModels[0].button.enabled);
        // The solved panel closes on its own after a delay that 1.6 seconds covers.
        Engine.Run(1.6f);
        Assert.False(s.branches.mainObj.activeSelf);
    }

    [Fact]
    public void RotatingLockTurnsAStepAPressWrapsAndSolvesAtTheEndValues()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        s.rotating.OpenShow(null, false, true);
        int[] presses = { 4, 1, 2, 3 };
        for (int i = 0; i < 4; i++)
            for (int n = 0; n < presses[i]; n++) s.rotating.rotatingLockModels[(i + 3) % 4].gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { 1, 2, 3, 0 }, PassThreeService.instance.data.rotatingLockRIDs);
        // One step turns a lock 90 degrees, as lock 0 shows after its one press.
        Assert.Equal(90f, s.rotating.rotatingLockModels[0].rotationObj.transform.localEulerAngles.z);
        Assert.True(PassThreeService.instance.data.isGameOver_rLock);
        Assert.True(PassThreeService.instance.yiguiOpenObjs[1].activeSelf);
        Assert.False(s.rotating.rotatingLockModels[2].button.enabled);
        Engine.Run(0.7f);
        Assert.False(s.rotating.mainObj.activeSelf);
    }

    [Fact]
    public void FireEndingPlaysThenMarksTheLevelDoneAndLeavesIt()
    {
        MainScene s = new MainScene();
        s.desk.enterPass(3);
        // The fire tween's end is set before opening so that its final position can be checked as
        // y 100.
        s.fire.fire_TwP.to = new Vector3(0, 100, 0);
        s.fire.OpenShow(null, false, true);
        // Part way through, the fill lies between 0.3 and 0.7. After 2.25 seconds in all it is
        // full, level 3 is marked state 2, and the scene is back on the main view.
        Engine.Run(1.15f);
        Assert.InRange(s.fire.huidi_Texture.fillAmount, 0.3f, 0.7f);
        Engine.Run(1.1f);
        Assert.Equal(1f, s.fire.huidi_Texture.fillAmount);
        Assert.Equal(100f, s.fire.fire_TwP.transform.localPosition.y);
        Assert.False(s.fire.mainObj.activeSelf);
        Assert.True(PassThreeService.instance.data.isGameOver);
        Assert.Equal(2, s.desk.mainData.passStateDic[3]);
        Assert.True(s.desk.deskUI.mainViewObj.activeSelf);
        Assert.False(s.passes[2].mainObj.activeSelf);
    }
}
