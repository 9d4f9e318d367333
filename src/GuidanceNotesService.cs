using UnityEngine;

/// <summary>
/// 引导提示: shows a line in the fading hint box.
/// </summary>
public class GuidanceNotesService : MonoBehaviour
{
    public static GuidanceNotesService instance;
    public TishiAnimation_Articles tishiAnimation;

    void Awake()
    {
        instance = this;
    }

    public void play(string _content, bool _flag = false)
    {
        tishiAnimation.init(_content);
    }
}
