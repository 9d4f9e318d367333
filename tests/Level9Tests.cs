/*
 * Builds every level-9 view by hand under Pass9Service's scene object, enters level 9 and checks
 * each puzzle: insects on leaves, the notebook, window and stove, lotuses, creature scenes, dials,
 * Xuanwu, the formation and the spider. xUnit runs the constructor for every test, so each starts
 * from a fresh MainScene with the level's state in Pass9Data. Some tests set that data first to
 * stand for a saved game. Views open through Open, which also runs a frame; clicks go as OnClick
 * messages or direct button methods, and timed effects are waited out with Engine.Run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using static Helpers;

/// <summary>Level 9 (Pass9Service): its views built under the level scene, then the level entered.</summary>
public class Level9Tests
{
    readonly MainScene s = new MainScene();
    /// <summary>
    /// Field initializers run in declaration order, so this reads the instance only after the scene
    /// above exists.
    /// </summary>
    readonly Pass9Service p = Pass9Service.instance;
    readonly Pass9_ChongService chong;
    readonly Pass9_bijibenService bjb;
    readonly Pass9_chuanghuService chuang;
    readonly Pass9_huoluService huolu;
    readonly Pass9_hehuaService hh;
    readonly Pass9_shudongService cave;
    readonly Pass9_shengshouService ss;
    readonly Pass9_shizhuoService sz;
    readonly Pass9_xuanwuService xw;
    readonly Pass9_zhengfaService zf;
    readonly Pass9_zhizhuService zz;
    /// <summary>
    /// Read through p on every use, so tests see whatever data object the level currently holds.
    /// </summary>
    Pass9Data d => p.data;

    public Level9Tests()
    {
        // m is reused as the main object of each view in turn.
        Transform t = p.mainObj.transform, m;
        m = (chong = View<Pass9_ChongService>("Chong", t)).mainObj.transform;
        // Leaves 0 to 8 and insects 0 to 2 are buttons at x = 100 times their id; the solution
        // puts insect 0 on leaf 4, insect 1 on leaf 7 and insect 2 on leaf 1.
        for (int i = 0; i < 9; i++) (chong.ye[i] = Part<Pass9_Modye>(m, i, true)).id = i;
        for (int i = 0; i < 3; i++) (chong.chong[i] = Part<Pass9_Modchong>(m, i, true)).id = i;
        chong.correct = new[] { 4, 7, 1 };
        m = (bjb = View<Pass9_bijibenService>("Notebook", t)).mainObj.transform;
        bjb.shu = Gos(m, 4);
        bjb.fanshu = Go("Turn", m); bjb.jiantouL = Go("L", m); bjb.jiantouR = Go("R", m);
        chuang = View<Pass9_chuanghuService>("Window", t);
        huolu = View<Pass9_huoluService>("Stove", t);
        m = (hh = View<Pass9_hehuaService>("Lotus", t)).mainObj.transform;
        hh.hehua = new Pass9_Modhehua[6];
        for (int i = 0; i < 6; i++)
        {
            Pass9_Modhehua h = hh.hehua[i] = Part<Pass9_Modhehua>(m, i, false);
            h.id = i;
            // Child order matters: tests read child 0's sprite as the open state and click child
            // 2.
            Add<UISprite>("Open", h.transform); Add<UISprite>("Closed", h.transform); Add<UIButton>("Button", h.transform);
        }
        // Lotuses must open in this order: 3, 1, 5, 0, 2, 4.
        hh.correctArr = new[] { 3, 1, 5, 0, 2, 4 };
        hh.prop_909 = Go("Prop909", m);
        cave = View<Pass9_shudongService>("Cave", t);
        // The creature view is also handed to the cave, which opens it when a creature is chosen.
        m = (ss = cave.shengshouService = View<Pass9_shengshouService>("Creature", t)).mainObj.transform;
        ss.scenes = Gos(m, 5);
        ss.panel = Add<UIPanel>("Panel", m);
        // Four effect roots, each with an Fx child, become the bai, h, lv and hong animations in
        // that order.
        Transform[] fx = Gos(m, 4).Select(g => { Go("Fx", g.transform); return g.transform; }).ToArray();
        ss.bai_anima = fx[0]; ss.h_anima = fx[1]; ss.lv_anima = fx[2]; ss.hong_anima = fx[3];
        ss.prop_901 = Go("Prop901", m); ss.prop_qlw = Go("Qlw", m); ss.prop_903 = Go("Prop903", m);
        // Slots for items 908, 900 and 906 and for the 910 item, each with only a success handler.
        ss.use_908 = Use(m, ss.Use_908, null, 908);
        ss.use_900 = Use(m, ss.Use_900, null, 900);
        ss.use_906 = Use(m, ss.Use_906, null, 906);
        ss.use_mugun = Use(m, ss.Use_mugun, null, 910, 910);
        // Two pickups, 911 and 912; the creature test reveals one per 910 use.
        ss.prop_hb = new[] { Pick(m, 911), Pick(m, 912) };
        m = (sz = View<Pass9_shizhuoService>("Table", t)).mainObj.transform;
        // Three dial buttons at x 0, 100 and 200; the five tu_zi transforms hang under the third.
        sz.shizhuoBT = Enumerable.Range(0, 3).Select(i => Part<UIButton>(m, i, false)).ToArray();
        sz.tu_zi = Gos(sz.shizhuoBT[2].transform, 5).Select(g => g.transform).ToArray();
        sz.prop = Go("Prop", m); sz.di = Go("Di", m).transform;
        m = (xw = View<Pass9_xuanwuService>("Xuanwu", t)).mainObj.transform;
        xw.prop_904 = Go("Prop904", m); xw.oucao = Go("Oucao", m); xw.yupei = Go("Yupei", m); xw.dong = Go("Dong", m);
        xw.use_909 = Use(m, xw.Use_909, null, 909);
        m = (zf = View<Pass9_zhengfaService>("Formation", t)).mainObj.transform;
        zf.scene1 = Go("Scene1", m); zf.scene2 = Go("Scene2", m, false);
        zf.props = Gos(zf.scene1.transform, 5);
        // Slot i takes item 930 + i and calls the handler at the same index: 930 huang, 931 bai,
        // 932 lv, 933 hei, 934 hong.
        EventDelegate.Callback[] place = { zf.Use_huang, zf.Use_bai, zf.Use_lv, zf.Use_hei, zf.Use_hong };
        zf.use = Enumerable.Range(0, 5).Select(i => Use(zf.scene1.transform, place[i], null, 930 + i).gameObject).ToArray();
        zf.mg = Pick(zf.scene1.transform, 917);
        ZhenfaBTMod[] mods = new ZhenfaBTMod[3];
        // Emotion buttons in scene 2: e = 0, 1, 2 need items 920, 919 and 921 and become jd, tl
        // and fn.
        for (int e = 0; e < 3; e++)
        {
            ZhenfaBTMod mod = mods[e] = Part<ZhenfaBTMod>(zf.scene2.transform, e, false);
            mod._emotionState = e;
            mod.needProp = new[] { 920, 919, 921 }[e];
            mod.polygonCollider2D = Square(mod.gameObject, 40);
            mod.di1 = Go("Di1", mod.transform); mod.di2 = Go("Di2", mod.transform); mod.prop = Go("Prop", mod.transform);
        }
        zf.jdBTMod = mods[0]; zf.tlBTMod = mods[1]; zf.fnBTMod = mods[2];
        m = (zz = View<Pass9_zhizhuService>("Spider", t)).mainObj.transform;
        zz.zhizhu = Go("Zhizhu", m); zz.zhuwang = Go("Zhuwang", m); zz.anima_hb = Go("Hb", m).transform;
        // Only 916 is accepted; any other item runs use_hb_false.
        zz.use_hb = Use(m, zz.use_hb_true, zz.use_hb_false, 916).gameObject;
        zz.anima_mg = Pick(m, 917).transform;
        // The level is given the formation view before it is entered.
        p.zhengfaService = zf;
        s.desk.enterPass(9);
        Engine.Step();
    }

    /// <summary>The parts of the views: a component at x = 100 i, with a UIButton on it when asked.</summary>
    static T Part<T>(Transform parent, int i, bool button) where T : Component, new()
    {
        T part = Add<T>(typeof(T).Name + i, parent);
        part.transform.localPosition = new Vector3(100 * i, 0, 0);
        if (button) part.gameObject.AddComponent<UIButton>();
        return part;
    }

    static GameObject[] Gos(Transform parent, int n)
    {
        return Enumerable.Range(0, n).Select(i => Go("Part" + i, parent)).ToArray();
    }

    static GameObject Pick(Transform parent, int id)
    {
        // A pickup for item id made from a part at x = 0; button points at that part's own
        // UIButton.
        PropButtonService prop = Part<PropButtonService>(parent, 0, true);
        prop.propId = id;
        prop.button = prop.GetComponent<UIButton>();
        prop.mainTransform = prop.transform;
        return prop.gameObject;
    }

    /// <summary>
    /// Opens a view as the game would and runs one frame, so its opening state is in place before
    /// checks.
    /// </summary>
    static void Open(ViewWindowService view)
    {
        view.OpenShow(null, false, true);
        Engine.Step();
    }

    static void Click(Component c)
    {
        c.gameObject.SendMessage("OnClick");
    }

    bool Has(int id)
    {
        return s.inventory.inventoryItemList.Any(x => x.Inventory.Id == id);
    }

    [Fact]
    public void InsectsGoOnlyToTheirOwnLeavesAndTheRightLayoutEndsTheView()
    {
        Open(chong);
        // Insect 0 is chosen. Leaf 7 is not its target, so it stays at leaf 3 and chongPoint[0]
        // reads 3; leaf 4 then moves it.
        Click(chong.chong[0]);
        Click(chong.ye[7]);
        Assert.Equal(3, d.chongPoint[0]);
        Assert.Equal(chong.ye[3].transform.position, chong.chong[0].transform.position);
        Click(chong.ye[4]);
        Assert.Equal(chong.ye[4].transform.position, chong.chong[0].transform.position);
        // Choosing another insect scales the previous one back to 1 and the chosen one to 1.2.
        Click(chong.chong[1]);
        Assert.Equal(Vector3.one, chong.chong[0].transform.localScale);
        Assert.Equal(1.2f, chong.chong[1].transform.localScale.x);
        Click(chong.ye[7]);
        Click(chong.chong[2]);
        Assert.True(chong.mainObj.activeSelf);
        // The last correct move makes chongPoint equal correct, sets ischong, closes the view and
        // shows ts_overObj.
        Click(chong.ye[1]);
        Assert.Equal(new[] { 4, 7, 1 }, d.chongPoint);
        Assert.True(d.ischong);
        Assert.False(chong.mainObj.activeSelf);
        Assert.True(p.ts_overObj.activeSelf);
    }

    [Fact]
    public void NotebookTurnsPagesZeroToThreeAfterTheTurn()
    {
        p.bjbObj.SetActive(false); // the scene's notebook is taken up into its view
        Open(bjb);
        Assert.True(bjb.shu[0].activeSelf);
        Assert.False(bjb.jiantouL.activeSelf);
        // Left at page 0 does nothing.
        bjb.Click_L();
        Engine.Run(0.4f);
        Assert.True(bjb.shu[0].activeSelf);
        // Each right turn shows fanshu with the old page for one frame, then after 0.3 s only the
        // new page.
        for (int page = 1; page <= 3; page++)
        {
            bjb.Click_R();
            Engine.Step();
            Assert.True(bjb.fanshu.activeSelf && bjb.shu[page - 1].activeSelf);
            Engine.Run(0.3f);
            Assert.True(bjb.shu[page].activeSelf);
            Assert.False(bjb.fanshu.activeSelf || bjb.shu[page - 1].activeSelf);
        }
        // At page 3 the right arrow is hidden. A right click then goes nowhere, and a left click
        // returns to page 2 with both arrows shown.
        Assert.False(bjb.jiantouR.activeSelf);
        bjb.Click_R();
        bjb.Click_L();
        Engine.Run(0.4f);
        Assert.True(bjb.shu[2].activeSelf && bjb.jiantouL.activeSelf && bjb.jiantouR.activeSelf);
        bjb.ButtonClick_Close();
        Assert.True(p.bjbObj.activeSelf);
    }

    [Fact]
    public void WindowShowsItsClueAndStoveViewOpensOverIt()
    {
        Open(chuang);
        chuang.Click();
        Assert.Equal("这似乎是什么线索！", s.notesBox.label.text);
        // Opening the stove hides the window view; closing the stove brings the window back.
        Open(huolu);
        Assert.True(huolu.mainObj.activeSelf);
        Assert.False(chuang.mainObj.activeSelf);
        huolu.ButtonClick_Close();
        Assert.True(chuang.mainObj.activeSelf);
    }

    [Fact]
    public void LotusesOpenOnlyInOrderAndAWrongOneClosesThemAll()
    {
        Open(hh);
        Func<int, bool> open = i => hh.hehua[i].transform.GetChild(0).GetComponent<UISprite>().enabled;
        Action<int> click = i => Click(hh.hehua[i].transform.GetChild(2));
        Assert.False(hh.prop_909.activeSelf);
        // 3 comes first in correctArr. A second click on it changes nothing, and 1, the second,
        // opens too.
        click(3);
        click(3);
        click(1);
        Assert.True(open(3) && open(1));
        // 0 is out of order, so every lotus closes.
        click(0);
        Assert.DoesNotContain(Enumerable.Range(0, 6), i => open(i));
        // The full order solves it, shows prop_909 and leaves all open; closing the view then
        // shows hh_overObj.
        foreach (int i in hh.correctArr) click(i);
        Assert.True(d.ishehua && hh.prop_909.activeSelf);
        Assert.True(Enumerable.Range(0, 6).All(open));
        hh.ButtonClick_Close();
        Assert.True(p.hh_overObj.activeSelf);
    }

    [Fact]
    public void CreatureChosenOpensItsSceneWhoseItemUsesRevealTheNextItems()
    {
        Open(cave);
        // The hei choice opens scene 0 after 2.1 s, with the panel's baseClipRegion.w at 400.
        cave.heiClick();
        Engine.Run(2.1f);
        Assert.True(ss.scenes[0].activeSelf);
        Assert.Equal(400f, ss.panel.baseClipRegion.w);
        // Each row gives the cave choice, the scene index it opens, the slot, the item used and
        // what that use reveals. hong appears twice: its first 910 use reveals 911, the second
        // 912.
        var uses = new (Action pick, int scene, PropUseButtonService use, int item, Func<bool> shown)[]
        {
            (cave.baiClick, 1, ss.use_908, 908, () => ss.prop_901.transform.localScale.x == 1f),
            (cave.huangClick, 2, ss.use_900, 900, () => ss.prop_qlw.transform.localScale.x == 1f),
            (cave.lvClick, 4, ss.use_906, 906, () => ss.prop_903.transform.localScale.x == 1f),
            (cave.hongClick, 3, ss.use_mugun, 910, () => Has(911)),
            (cave.hongClick, 3, ss.use_mugun, 910, () => Has(912)),
        };
        foreach (var u in uses)
        {
            ss.ButtonClick_Close();
            Assert.True(cave.mainObj.activeSelf);
            // Choosing a creature closes the cave and activates exactly the given scene.
            u.pick();
            Assert.False(cave.mainObj.activeSelf);
            Assert.Equal(u.scene, Array.FindIndex(ss.scenes, x => x.activeSelf));
            s.Choose(u.item);
            u.use.buttonClick_useProp();
            // The use takes the item but reveals nothing at once; 2.7 s later the reveal is done.
            Assert.False(Has(u.item) || u.shown());
            Engine.Run(2.7f);
            Assert.True(u.shown());
        }
        // Both hb pickups have left the scene by the end.
        Assert.DoesNotContain(ss.prop_hb, x => x.activeSelf);
    }

    [Fact]
    public void RedSlotCountsFromTheSavedUsesAndAgainFromZeroAfterAReset()
    {
        d.useMgTime = 1; // as a restarted game reads it
        Open(cave);
        cave.hongClick();
        // Two uses from the saved 1 leave useMgTime at 2.
        for (int i = 0; i < 2; i++)
        {
            s.Choose(910);
            ss.use_mugun.buttonClick_useProp();
        }
        Assert.Equal(2, d.useMgTime);
        // After the level is reset, one use counts 1.
        s.desk.resetGameCurPass();
        cave.hongClick();
        ss.use_mugun.buttonClick_useProp();
        Assert.Equal(1, d.useMgTime);
    }

    [Fact]
    public void DialsTurnTogetherAndShowTheItemWhenAllReadZero()
    {
        d.shizhuo = new[] { -240, -144, -180 }; // one press of each button short of solved
        Open(sz);
        Assert.False(sz.prop.activeSelf);
        // The dial buttons start at their saved angles.
        Assert.Equal(-144f, sz.shizhuoBT[1].transform.eulerAngles.z);
        // Steps per dial are 60, 72 and 90. The two clicks in one frame leave -300, -216 and -180.
        Click(sz.shizhuoBT[0]);
        Click(sz.shizhuoBT[1]);
        Assert.Equal(new[] { -300, -216, -180 }, d.shizhuo);
        Engine.Run(1.05f);
        Click(sz.shizhuoBT[2]);
        Engine.Run(1.05f);
        // Button 2 moved dials 1 and 2: -216 - 72 = -288 and -180 - 90 = -270. Nothing reads zero
        // yet, so the item stays hidden.
        Assert.Equal(new[] { -300, -288, -270 }, d.shizhuo);
        Assert.Equal(0f, sz.tu_zi[0].eulerAngles.z);
        Assert.False(sz.prop.activeSelf);
        // The last press takes -300, -288 and -270 each to -360, stored as 0. The button stays
        // drawn at -360, the item shows, and 1.05 s later di sits at y 50.
        Click(sz.shizhuoBT[1]);
        Engine.Run(1.05f);
        Assert.Equal(new int[3], d.shizhuo);
        Assert.Equal(-360f, sz.shizhuoBT[0].transform.localEulerAngles.z);
        Assert.True(sz.prop.activeSelf);
        Engine.Run(1.05f);
        Assert.Equal(50f, sz.di.localPosition.y);
        // Once solved, further presses leave the values at 0.
        Click(sz.shizhuoBT[0]);
        Assert.Equal(new int[3], d.shizhuo);
    }

    [Fact]
    public void XuanwuGoesThroughItsThreeStates()
    {
        Open(xw);
        // At state 0 item 909 is refused and stays in the inventory.
        s.Choose(909);
        xw.use_909.buttonClick_useProp();
        Assert.True(Has(909));
        Assert.Equal(0, d.yanshistate);
        Assert.False(xw.oucao.activeSelf || xw.dong.activeSelf);
        // Click_yuan moves to state 1 and shows oucao only.
        xw.Click_yuan();
        Assert.Equal(1, d.yanshistate);
        Assert.True(xw.oucao.activeSelf);
        Assert.False(xw.dong.activeSelf || xw.yupei.activeSelf);
        // At state 1 the item is taken, and the next Click_yuan reaches state 2, showing yupei and
        // dong with prop_904 at full size.
        xw.use_909.buttonClick_useProp();
        xw.Click_yuan();
        Assert.Equal(2, d.yanshistate);
        Assert.False(Has(909));
        Assert.True(xw.yupei.activeSelf && xw.dong.activeSelf);
        Assert.Equal(Vector3.one, xw.prop_904.transform.localScale);
    }

    [Fact]
    public void FiveItemsOpenTheFormationWhoseButtonsEnterTheRoomTakeTheItemAndOpenTheEnding()
    {
        Open(zf);
        // Each slot given its own item shows its prop. After the fifth, scene 2 replaces scene 1,
        // and 0.6 s later item 917 arrives; the last test shows it withheld once useHbTime reaches
        // 3.
        for (int i = 0; i < 5; i++)
        {
            Assert.True(zf.scene1.activeSelf);
            s.Choose(930 + i);
            zf.use[i].GetComponent<PropUseButtonService>().buttonClick_useProp();
            Assert.True(zf.props[i].activeSelf);
        }
        Assert.True(zf.scene2.activeSelf);
        Assert.False(zf.scene1.activeSelf);
        Engine.Run(0.6f);
        Assert.True(Has(917));
        Vector3 at = zf.jdBTMod.transform.position;
        // With emotion 0 not yet begun, pressing jd sets its state to 1, leaves the level and
        // shows the desk's pass choice for emotion 0.
        Helpers.Press(at);
        Assert.Equal(1, s.desk.mainData.emotionState[0]);
        Assert.True(s.desk.deskUI.chosePassObj.activeSelf && s.desk.deskUI.emotionPassObjs[0].activeSelf);
        Assert.False(p.mainObj.activeSelf);
        s.desk.mainData.emotionState[0] = 2; // the room's levels done: the emotion wants its item
        s.desk.enterPass(9);
        Open(zf);
        // At state 2 the button wants 920: no item and 921 both play the error clip and leave
        // isuseEmotion[0] false.
        Helpers.Press(at);
        Assert.Equal("yx_usePropError", s.LastClip());
        s.Choose(921);
        Helpers.Press(at);
        Assert.Equal("yx_usePropError", s.LastClip());
        Assert.False(d.isuseEmotion[0]);
        // 920 is accepted and consumed, and 0.6 s later level 13 is entered, whose scene is
        // passes[12].
        s.Choose(920);
        Helpers.Press(at);
        Assert.Equal("yx_useProp", s.LastClip());
        Assert.True(d.isuseEmotion[0]);
        Assert.False(Has(920));
        Engine.Run(0.6f);
        Assert.Equal(13, s.desk.mainData.curLeave);
        Assert.True(s.passes[12].mainObj.activeSelf);
        s.desk.enterPass(9);
        Open(zf);
        // After the item is used, another press still leaves the current level at 13.
        Helpers.Press(at);
        Assert.Equal(13, s.desk.mainData.curLeave);
    }

    [Fact]
    public void SpiderTakesItsItemAndLeavesWhileAWrongItemOnlyScares()
    {
        Open(zz);
        // Wrong item 930 only shows the scare note; the item and the slot stay.
        s.Choose(930);
        zz.use_hb.GetComponent<PropUseButtonService>().buttonClick_useProp();
        Assert.Equal("唔，好可怕！", s.notesBox.label.text);
        Assert.True(Has(930) && zz.use_hb.activeSelf);
        Assert.False(d.useZzHb);
        // 916 is taken and recorded in propList. The slot hides and 917 is not given yet.
        s.Choose(916);
        zz.use_hb.GetComponent<PropUseButtonService>().buttonClick_useProp();
        Assert.True(d.useZzHb);
        Assert.Equal(new[] { 916 }, d.propList);
        Assert.False(zz.use_hb.activeSelf || Has(916) || Has(917));
        // After 2.6 s the web is gone and 917 is in the inventory; closing hides the scene's
        // spider object.
        Engine.Run(2.6f);
        Assert.False(zz.zhuwang.activeSelf);
        Assert.True(Has(917));
        zz.ButtonClick_Close();
        Assert.False(p.zhizhuObj.activeSelf);
    }

    [Fact]
    public void FormationButtonLocksWhileAnotherEmotionIsUnderWayUnlessItsEndingIsDone()
    {
        // Emotion 0 is under way, and level 14's state is 2.
        s.desk.mainData.emotionState[0] = 1;
        s.desk.mainData.passStateDic[14] = 2;
        Open(zf);
        zf.OpenZhenfa();
        Assert.True(zf.scene2.activeSelf);
        // fn is refused with the note and shows di2, keeping the current level at 9; tl then
        // enters level 14.
        Helpers.Press(zf.fnBTMod.transform.position);
        Assert.Equal("现在不能打开", s.notesBox.label.text);
        Assert.True(zf.fnBTMod.di2.activeSelf);
        Assert.Equal(9, s.desk.mainData.curLeave);
        Helpers.Press(zf.tlBTMod.transform.position);
        Assert.Equal(14, s.desk.mainData.curLeave);
    }

    [Fact]
    public void ReopenedViewsRebuildFromSavedData()
    {
        // Saved values are set before any view opens.
        d.chongPoint = new[] { 5, 8, 2 };
        d.ishehua = d.useZzHb = true;
        Open(chong);
        for (int i = 0; i < 3; i++) Assert.Equal(chong.ye[d.chongPoint[i]].transform.position, chong.chong[i].transform.position);
        Open(hh);
        // With ishehua saved, a click keeps every lotus open and prop_909 shown.
        Click(hh.hehua[0].transform.GetChild(2));
        Assert.True(hh.prop_909.activeSelf && hh.hehua.All(h => h.transform.GetChild(0).GetComponent<UISprite>().enabled));
        Open(zz);
        // With useZzHb saved, the spider, web and slot are all hidden.
        Assert.False(zz.zhizhu.activeSelf || zz.zhuwang.activeSelf || zz.use_hb.activeSelf);
        Open(cave);
        cave.baiClick();
        s.Choose(908);
        ss.use_908.buttonClick_useProp();
        // The view is closed 0.5 s into the 908 reveal, and 901 still has scale 0 after 3 s.
        // Reopening the bai scene shows it at full size, and a second 908 is refused.
        Engine.Run(0.5f);
        ss.ButtonClick_Close();
        Engine.Run(3f);
        Assert.Equal(0f, ss.prop_901.transform.localScale.x);
        cave.baiClick();
        Assert.Equal(1f, ss.prop_901.transform.localScale.x);
        s.Choose(908);
        ss.use_908.buttonClick_useProp();
        Assert.True(Has(908));
    }

    [Fact]
    public void RedItemGivesTheMgHintOnlyWhileFewerThanThreeHbUses()
    {
        // Two hb uses are already counted. The hong item makes it 3 and shows its prop, but
        // neither 917 nor mg appears.
        d.useHbTime = 2;
        Open(zf);
        s.Choose(934);
        zf.use[4].GetComponent<PropUseButtonService>().buttonClick_useProp();
        Engine.Run(0.6f);
        Assert.Equal(3, d.useHbTime);
        Assert.True(zf.props[4].activeSelf);
        Assert.False(Has(917) || zf.mg.activeSelf);
    }
}
