/*
 * Builds the level-4 study views by hand under the fourth level scene, enters the level through
 * the desk, and drives its puzzles with clicks, sent messages, drags and engine frames. Level4 is
 * the shared setup: each test makes one, acts on its cabinet, bookcase lock or torn-page view, and
 * reads results from the shared PassTwoService data, the inventory, the note box and the played
 * sounds. The torn-page test saves the record and builds a second Level4 from it. That checks the
 * restore path, and it only works because the constructor writes the record before entering the
 * level.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using static Helpers;

/// <summary>The study (level 4) with its cabinet, bookcase lock and torn-page views, entered.</summary>
class Level4
{
    /// <summary>
    /// Each Level4 makes its own scene, and everything below hangs off passes[3], the scene object
    /// of level 4.
    /// </summary>
    public readonly MainScene s = new MainScene();
    public readonly CabinetService cab;
    public readonly BookcaseLockService lk;
    public readonly ResidualPageService rp;
    /// <summary>
    /// Puzzle state shared by all three views. Tests read and set it through
    /// PassTwoService.instance rather than through any one view.
    /// </summary>
    public PassTwoData data => PassTwoService.instance.data;

    // A level-4 record, when given, is what the level reads.
    public Level4(string record = null)
    {
        PassManageService pass = s.passes[3];
        Transform t = pass.mainObj.transform;
        foreach (int id in new[] { 210, 402 }) pass._ItemInfoModules.Add(new ItemInfoModule { id = id });
        cab = View<CabinetService>("Cabinet", t);
        Transform c = cab.mainObj.transform;
        // The order here is the index tests use: 0 is item 401, 1 is the first torn page 210, and
        // 2 is the tray 402, whose isCanPick decides whether a click picks it.
        cab.propBtServices = new PropButtonService[] { Prop<PropButtonService>(401, c), Prop<PropResidualPageOne>(210, c), Prop<TuopanService>(402, c) };
        // With MoveUp the page prop starts partly filled; the first test expects 0.175 when the
        // cabinet opens and 1 after pickup.
        cab.propBtServices[1].playStyle = PropButtonService.PlayStyle.MoveUp;
        cab.drawerModels = new DrawerModel[4];
        cab.propUseBtService = new PropUseButtonService[2];
        cab.drawerKeySprites = new UISprite[2];
        lk = View<BookcaseLockService>("BookcaseLock", t);
        lk.showObj = Go("Show", lk.mainObj.transform);
        lk.heidiSprite = Add<UISprite>("Heidi", lk.mainObj.transform);
        lk.rollerLockServices = new RollerLockService[4];
        // The combination the lock checks; the bookcase test rolls the four rollers to these
        // values.
        lk.endValues = new[] { 1, 1, 1, 9 };
        rp = Add<ResidualPageService>("Pages", t);
        rp.mainObj = Go("Main", rp.transform, false);
        Transform m = rp.mainObj.transform;
        rp.closeTablatureObj = Go("Closed", m);
        rp.openTablatureObj = Go("Opened", m);
        rp.tablatureObj = Go("Tablature", m);
        // The page slot accepts items 210 to 213, one per torn page, and reports to the page
        // service's success or failure handler.
        rp.useProp_residualPage = Use(m, rp.finishEvent_useResidualPageSuccess, rp.finishEvent_useResidualPageFailure, 210, 211, 212, 213);
        rp.edgePosTransforms = new Transform[2];
        rp.residualPageModels = new ResidualPageModel[4];
        // foreach over an array gives each lambda below its own i, so drawer 2's event calls
        // finishEvent_openDrawer(2) and roller 3 calls changeValue(3). A for loop variable would
        // be shared by every closure.
        foreach (int i in new[] { 0, 1, 2, 3 })
        {
            DrawerModel d = cab.drawerModels[i] = Add<DrawerModel>("Drawer" + i, c);
            d.openObj = Go("Open", d.transform);
            d.closeObj = Go("Shut", d.transform);
            d.finishEvent.Add(new EventDelegate(() => cab.finishEvent_openDrawer(i)));
            if (i < 2)
            {
                // Only drawers 0 and 1 get a key slot, for item 220 + i. The drawer test shows key
                // 221 on slot 1 opening drawer 3 and key 220 on slot 0 opening drawer 2.
                cab.propUseBtService[i] = Use(c, () => cab.finishEvent_successUseProp(i), cab.finishEvent_failureUseProp, 220 + i);
                // Beside each key sprite, the next line places corner i of the area pages come out
                // in: i = 0 gives (-300, -100) and i = 1 gives (-100, 100).
                cab.drawerKeySprites[i] = Add<UISprite>("Key" + i, c);
                (rp.edgePosTransforms[i] = Go("Corner" + i, m).transform).localPosition = new Vector3(200 * i - 300, 200 * i - 100);
            }
            // Rollers sit under showObj, and each reports its own index to changeValue.
            RollerLockService r = lk.rollerLockServices[i] = Add<RollerLockService>("Roller" + i, lk.showObj.transform);
            r.index = i;
            r.valueLabel = r.gameObject.AddComponent<UILabel>();
            r.changeEvent.Add(new EventDelegate(() => lk.changeValue(i)));
            ResidualPageModel p = rp.residualPageModels[i] = Add<ResidualPageModel>("Page" + i, m);
            p.index = i;
            p.nameStr = p.name;
            p.moveObj = p.gameObject;
            // The page's drag hit area; a page dropped on its spot has it turned off, as the
            // torn-page test checks.
            p.polygonCollider2D = Square(p.gameObject, 10);
            p.sprite = p.gameObject.AddComponent<UISprite>();
            // Target spots lie along y = 0, from x = 100 for page 0 to 280 for page 3, 60 apart.
            p.endLPos = new Vector3(100 + 60 * i, 0);
            // Drags are clamped to these limits: a drag to (1000, 1000) ends at (400, 400).
            p.leftLimLPos = new Vector2(-400, -400);
            p.rightLimLPos = new Vector2(400, 400);
        }
        // This must come before enterPass, which is what reads it. With no record the key is left
        // untouched.
        if (record != null) PlayerPrefs.SetString("passRecord_4", record);
        s.desk.enterPass(4);
        // One frame is run after entering, before any test acts.
        Engine.Step();
    }

    /// <summary>
    /// Makes a pickup for item id on its own object under parent. Its UIButton's onClick calls
    /// buttonClick_click, which is how the tests' OnClick messages reach the prop.
    /// </summary>
    static T Prop<T>(int id, Transform parent) where T : PropButtonService, new()
    {
        T p = Add<T>("Prop" + id, parent);
        p.propId = id;
        p.mainTransform = p.transform;
        p.targetSprite = p.gameObject.AddComponent<UISprite>();
        p.button = p.gameObject.AddComponent<UIButton>();
        p.button.onClick.Add(new EventDelegate(p.buttonClick_click));
        return p;
    }


    /// <summary>
    /// Inventory ids in list order, so comparing arrays also checks the order of pickup.
    /// </summary>
    public int[] Items => s.inventory.inventoryItemList.Select(x => x.Inventory.Id).ToArray();

    // Mouse pressed at from, moved to to while held, released there: a frame each.
    public static void Drag(Vector3 from, Vector3 to)
    {
        Input.SetMouse(from, true);
        Engine.Step();
        Input.SetMouse(to, true);
        Engine.Step();
        Input.SetMouse(to, false);
        Engine.Step();
    }

    /// <summary>
    /// Sends OnDrag with only a vertical delta. In the lock test, +50 on rollers 0 to 2 and -50 on
    /// roller 3 yield the values 1, 1, 1, 9.
    /// </summary>
    public void Roll(int roller, float y)
    {
        lk.rollerLockServices[roller].gameObject.SendMessage("OnDrag", new Vector2(0, y));
    }
}

public class Level4Tests
{
    [Fact]
    public void PickingUpHidesMarksAndStoresItemsButATrayThatCannotBePickedIgnoresClicks()
    {
        Level4 l = new Level4();
        l.cab.OpenShow(null, false, true);
        PropButtonService[] props = l.cab.propBtServices;
        Assert.Equal(0.175f, props[1].targetSprite.fillAmount);
        ((TuopanService)props[2]).isCanPick = false;
        // All three props are clicked in one frame; the 1.5 s run lets the pickup animations
        // finish. The tray, with isCanPick false, must stay shown and clickable.
        foreach (PropButtonService p in props) p.gameObject.SendMessage("OnClick");
        Engine.Run(1.5f);
        Assert.Equal(new[] { 401, 210 }, l.Items);
        Assert.False(props[0].gameObject.activeSelf || props[1].gameObject.activeSelf);
        // A picked page prop ends fully filled but faded to alpha 0, with its object hidden.
        Assert.Equal(1f, props[1].targetSprite.fillAmount);
        Assert.Equal(0f, props[1].targetSprite.alpha, 4);
        // The pickup record is kept per prop id on the base level instance.
        var picked = PassManageService.instance_base.propHadPickupDic;
        Assert.True(picked[401] && picked[210] && !picked[402]);
        Assert.True(props[2].gameObject.activeSelf && props[2].button.enabled);
        ((TuopanService)props[2]).isCanPick = true;
        // With isCanPick set true, the same click now picks 402, hides it and appends it to the
        // inventory.
        props[2].gameObject.SendMessage("OnClick");
        Engine.Run(1f);
        Assert.True(picked[402] && !props[2].gameObject.activeSelf);
        Assert.Equal(new[] { 401, 210, 402 }, l.Items);
    }

    [Fact]
    public void DrawersOpenAndShutAndOnlyTheRightKeyUnlocksAndOpensItsDrawer()
    {
        Level4 l = new Level4();
        CabinetService c = l.cab;
        c.OpenShow(null, false, true);
        // Each open call toggles: the first sets isOpenDrawersArr[0] and shows openObj, the second
        // clears both.
        c.drawerModels[0].buttonClick_open();
        Assert.True(l.data.isOpenDrawersArr[0] && c.drawerModels[0].openObj.activeSelf);
        c.drawerModels[0].buttonClick_open();
        Assert.False(l.data.isOpenDrawersArr[0] || c.drawerModels[0].openObj.activeSelf);
        // With no item chosen, the locked clip and its note are expected.
        c.propUseBtService[1].buttonClick_useProp();
        Assert.Equal("yx_isLocked", l.s.LastClip());
        Assert.Equal("被锁上了", l.s.notesBox.label.text);
        // Choose puts 220 in the inventory and selects it, as the later item list shows. 220
        // belongs to slot 0, so on slot 1 two sounds play and drawer 1 stays locked.
        l.s.Choose(220);
        c.propUseBtService[1].buttonClick_useProp();
        Assert.Equal(2, l.s.sound.soundSource.played.Count);
        Assert.True(l.data.isLockDrawArr[1]);
        // 221 is slot 1's key. Its sprite shows at alpha 1 at once and the key leaves the
        // inventory; after 1 s the sprite has faded, the lock flag is cleared and drawer 3, not 2,
        // is open.
        l.s.Choose(221);
        c.propUseBtService[1].buttonClick_useProp();
        Assert.Equal(1f, c.drawerKeySprites[1].alpha);
        Assert.Equal(new[] { 220 }, l.Items);
        Engine.Run(1f);
        Assert.Equal(0f, c.drawerKeySprites[1].alpha);
        Assert.False(l.data.isLockDrawArr[1]);
        Assert.True(l.data.isOpenDrawersArr[3] && !l.data.isOpenDrawersArr[2]);
        // Index 0 is 220, the only item left. On slot 0 it unlocks and opens drawer 2, leaving
        // both lock flags false.
        l.s.inventory.chooseItem(0);
        c.propUseBtService[0].buttonClick_useProp();
        Engine.Run(1f);
        Assert.Equal(new[] { false, false }, l.data.isLockDrawArr);
        Assert.True(l.data.isOpenDrawersArr[2] && c.drawerModels[2].openObj.activeSelf);
    }

    [Fact]
    public void BookcaseLockSolvesOnlyAfterADoorOpenedThenClosesOpensCabinet3AndReopensFrozen()
    {
        Level4 l = new Level4();
        l.lk.OpenShow(null, false, true);
        // The values reach the combination, but no bookcase door has been opened yet, so the
        // puzzle stays unsolved.
        for (int i = 0; i < 3; i++) l.Roll(i, 50);
        l.Roll(3, -50);
        Assert.Equal(new[] { 1, 1, 1, 9 }, l.data.bookcaseLockValues);
        Assert.False(l.data.isGameOver_bookcaseLock);
        // After bookcase door 0 opens, rolling roller 3 away and back to 9 re-checks the values
        // and solves it.
        PassTwoService.instance.bookcaseService.buttonClick_openGuizi(0);
        l.Roll(3, 50);
        l.Roll(3, -50);
        Assert.True(l.data.isGameOver_bookcaseLock);
        Assert.Equal("yx_jiemiSuccess", l.s.LastClip());
        // After 1 s the lock view has closed and bookcase door 3 shows open.
        Engine.Run(1f);
        Assert.False(l.lk.mainObj.activeSelf);
        BookcaseService b = PassTwoService.instance.bookcaseService;
        Assert.True(b.guiziOpenObjs[3].activeSelf && !b.guiziCloseObjs[3].activeSelf);
        // Reopened after solving, a roll changes no label.
        l.lk.OpenShow(null, false, true);
        l.Roll(0, 50);
        Assert.Equal(new[] { "1", "1", "1", "9" }, l.lk.rollerLockServices.Select(r => r.valueLabel.text));
    }

    [Fact]
    public void TornPagesComeOutDragSnapIntoPlaceFinishAndAreRestoredFromTheRecord()
    {
        Level4 l = new Level4();
        ResidualPageService r = l.rp;
        // init binds the page service to the shared data; the other page tests also call it before
        // any use.
        r.init(l.data);
        // With no item chosen, the missing-page note is shown.
        r.useProp_residualPage.buttonClick_useProp();
        Assert.Equal("这一页怎么不见了", l.s.notesBox.label.text);
        // 210 brings out the first page; the 4 s wait lets it finish before the next use.
        l.s.Choose(210);
        r.useProp_residualPage.buttonClick_useProp();
        Engine.Run(4f);
        // 401 is not a page: the incomplete note shows and 401 stays in the inventory.
        l.s.Choose(401);
        r.useProp_residualPage.buttonClick_useProp();
        Assert.Equal("还是不完整", l.s.notesBox.label.text);
        Engine.Run(4f);
        // Pages 211 to 213 are used one after another without waiting, leaving only 401.
        for (int id = 211; id <= 213; id++)
        {
            l.s.Choose(id);
            r.useProp_residualPage.buttonClick_useProp();
        }
        Assert.Equal(new[] { 401 }, l.Items);
        foreach (ResidualPageModel p in r.residualPageModels)
        {
            Vector3 at = p.transform.localPosition;
            // Every page came out inside the rectangle spanned by the two corners, x from -300 to
            // -100 and y from -100 to 100, and the data holds the same point.
            Assert.True(p.gameObject.activeSelf && at.x >= -300 && at.x <= -100 && at.y >= -100 && at.y <= 100);
            Assert.Equal(at, l.data.residualPageTypeDic[p.index].pos);
        }
        // A drag far past the limits clamps to rightLimLPos and saves that point, without
        // finishing the page.
        Level4.Drag(r.residualPageModels[3].transform.position, new Vector3(1000, 1000));
        Assert.Equal(new Vector3(400, 400), r.residualPageModels[3].transform.localPosition);
        Assert.Equal(new Vector3(400, 400), l.data.residualPageTypeDic[3].pos);
        Assert.False(l.data.residualPageTypeDic[3].isEndMove);
        // Pages are placed from 3 down to 0, and the puzzle ends only with the last one.
        for (int i = 3; i >= 0; i--)
        {
            ResidualPageModel p = r.residualPageModels[i];
            Assert.False(l.data.isGameOver_residualPage);
            // Dropping 5 off the target on each axis still snaps to endLPos exactly, marks the
            // page done and turns its collider off.
            Level4.Drag(p.transform.position, p.endLPos + new Vector3(5, -5));
            Assert.Equal(p.endLPos, p.transform.localPosition);
            Assert.True(l.data.residualPageTypeDic[i].isEndMove && !p.polygonCollider2D.enabled);
        }
        Assert.True(l.data.isGameOver_residualPage);
        Assert.Equal("yx_jiemiSuccess", l.s.LastClip());
        Assert.StartsWith("真棒", l.s.notesBox.label.text);
        // Opening and showing the tablature before saving puts both it and the placed pages into
        // the level-4 record.
        r.buttonClick_openTablature();
        r.showTablature();
        Assert.True(r.openTablatureObj.activeSelf && !r.closeTablatureObj.activeSelf && r.tablatureObj.activeSelf);
        PassTwoService.instance.saveRecordData();

        // A level built from that record restores each page to its target, with its collider off
        // and its depth at finishDepth, and the tablature open.
        Level4 f = new Level4(PlayerPrefs.GetString("passRecord_4"));
        f.rp.init(f.data);
        Assert.True(f.rp.openTablatureObj.activeSelf && !f.rp.closeTablatureObj.activeSelf && f.rp.tablatureObj.activeSelf);
        foreach (ResidualPageModel p in f.rp.residualPageModels)
        {
            Assert.True(p.gameObject.activeSelf && !p.polygonCollider2D.enabled);
            Assert.Equal(p.endLPos, p.transform.localPosition);
            Assert.Equal(f.rp.finishDepth, p.sprite.depth);
        }
    }

    [Fact]
    public void TheBigDeskOpensTheTornPagesAsTheDataLeftThem()
    {
        Level4 l = new Level4();
        // Only page 2 has an entry, at (50, 0). The desk must open the page view with the
        // tablature open, show page 2 there and keep page 1 hidden.
        l.data.isOpenTablature = true;
        l.data.residualPageTypeDic[2] = new ResidualPage { pos = new Vector3(50, 0) };
        BigDeskService_passTwo desk = View<BigDeskService_passTwo>("BigDesk", l.s.passes[3].mainObj.transform);
        desk.residualPageService = l.rp;
        desk.OpenShow(null, false, true);
        Assert.True(l.rp.mainObj.activeSelf && l.rp.openTablatureObj.activeSelf);
        Assert.True(l.rp.residualPageModels[2].gameObject.activeSelf && !l.rp.residualPageModels[1].gameObject.activeSelf);
        Assert.Equal(new Vector3(50, 0), l.rp.residualPageModels[2].transform.localPosition);
    }

    [Fact]
    public void ReopenedCabinetKeepsPickedItemsAndDrawersAndAnUnlockedDrawerIgnoresItems()
    {
        Level4 l = new Level4();
        CabinetService c = l.cab;
        c.OpenShow(null, false, true);
        // Key 221 opens drawer 3, and prop 401 is picked before the cabinet is closed and
        // reopened.
        l.s.Choose(221);
        c.propUseBtService[1].buttonClick_useProp();
        c.propBtServices[0].gameObject.SendMessage("OnClick");
        Engine.Run(1f);
        c.ButtonClick_Close();
        c.OpenShow(null, false, true);
        // On reopening, the picked prop stays hidden, drawer 3 stays open and the unpicked page
        // prop is still shown.
        Assert.False(c.propBtServices[0].gameObject.activeSelf);
        Assert.True(c.drawerModels[3].openObj.activeSelf && c.propBtServices[1].gameObject.activeSelf);
        // Drawer 1 is already unlocked, so 220 on its slot plays nothing and both items stay.
        l.s.Choose(220);
        c.propUseBtService[1].buttonClick_useProp();
        Assert.Empty(l.s.sound.soundSource.played);
        Assert.Equal(new[] { 401, 220 }, l.Items);
    }

    [Fact]
    public void APageComingOutWithinReachOfItsPlaceIsPushedAwayByMaxDisOnEachAxis()
    {
        Level4 l = new Level4();
        l.rp.init(l.data);
        // Both corners at (110, -10) fix where page 0 comes out. That spot is within 10 of its
        // target (100, 0) on each axis, and the page ends at (130, -30), 20 further from the
        // target on each axis.
        foreach (Transform t in l.rp.edgePosTransforms) t.localPosition = new Vector3(110, -10);
        l.s.Choose(210);
        l.rp.useProp_residualPage.buttonClick_useProp();
        Assert.Equal(new Vector3(130, -30), l.rp.residualPageModels[0].transform.localPosition);
    }
}
