using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Helpers
{
    /// <summary>A mouse press and release at a world point, a frame each.</summary>
    public static void Press(Vector3 at)
    {
        Input.SetMouse(at, true);
        Engine.Step();
        Input.SetMouse(at, false);
        Engine.Step();
    }

    /// <summary>An item-use slot taking ids, its events wired as the scene wires them.</summary>
    public static PropUseButtonService Use(Transform parent, EventDelegate.Callback ok, EventDelegate.Callback fail, params int[] ids)
    {
        PropUseButtonService use = MainScene.Add<PropUseButtonService>("Use" + ids[0], parent);
        use.usePropIds = ids;
        use.successEvent.Add(new EventDelegate(ok));
        if (fail != null) use.failureEvent.Add(new EventDelegate(fail));
        return use;
    }

    /// <summary>Puts an item in the inventory and chooses it.</summary>
    public static void Choose(this MainScene s, int id)
    {
        s.inventory.addItem(id);
        s.inventory.chooseItem(s.inventory.inventoryItemList.Count - 1);
    }

    /// <summary>The name of the last clip the sound manager played.</summary>
    public static string LastClip(this MainScene s)
    {
        return s.sound.soundSource.played.Last().Key.name;
    }
}
