// Small working replacement for the NGUI widgets the game uses (global namespace): widget alpha and
// size, sprites, labels, textures, panels, buttons run by the OnClick message, event delegates,
// sliders, toggles and TweenPosition. Nothing is drawn; the values are what a renderer would read.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
    public int width { get; set; } = 100;
    public int height { get; set; } = 100;
    public int depth { get; set; }
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount { get; set; } = 1f;
}

public class UISprite : UIBasicSprite { }

public class UITexture : UIBasicSprite
{
    public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
    public int fontSize { get; set; } = 20;
}

public class UIPanel : UIRect
{
    public Vector2 clipOffset { get; set; }
    public Vector4 baseClipRegion { get; set; }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public void Execute() { callback?.Invoke(); }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }

    // A method of a cloned object is called on the clone, as NGUI's serialized targets are.
    internal EventDelegate Remap(Func<object, object> map)
    {
        object target = callback?.Target;
        object mapped = target is UnityEngine.Object ? map(target) : target;
        return ReferenceEquals(mapped, target) ? this : new EventDelegate((Callback)Delegate.CreateDelegate(typeof(Callback), mapped, callback.Method));
    }
}

public class UISlider : MonoBehaviour
{
    float mValue = 1f;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIToggle : MonoBehaviour { }

public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    float factor;
    bool playing;

    public void ResetToBeginning()
    {
        factor = 0;
        transform.localPosition = from;
    }

    public void PlayForward() { playing = true; }

    void Update()
    {
        if (!playing) return;
        factor = Math.Min(1f, factor + Time.deltaTime / duration);
        transform.localPosition = Vector3.LerpUnclamped(from, to, factor);
        playing = factor < 1f;
    }
}
