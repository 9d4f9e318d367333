/*
 * Volume settings popup bound to the shared sound manager. On each open the sliders are loaded
 * from the manager's current volumes, and the slider change handlers write the values back, so the
 * manager holds the volumes.
 */
using UnityEngine;

public class SettingSoundTCService : PopupWindow_Puzzle
{
    public UISlider musicSlider;
    public UISlider soundSlider;
    public GameObject window;

    public Transform item_music;
    public Transform item_sound;

    public UIToggle[] toggles;

    protected override void openInit()
    {
        base.openInit();
        this.musicSlider.value = GameSoundManager.instance.musicVolume;
        this.soundSlider.value = GameSoundManager.instance.soundVolume;
        window.SetActive(false);
        // Both items are put back at fixed local positions every time the window opens, so each
        // open starts from the same layout.
        item_music.localPosition = new Vector3(0f, -9.3f, 150f);
        item_sound.localPosition = new Vector3(0f, 47f, 150f);
    }

    public override void buttonClick_Close()
    {
        base.buttonClick_Close();
    }

    public void changeVolume_music()
    {
        GameSoundManager.instance.setNewVolume_music(this.musicSlider.value);
    }

    public void changeVolume_sound()
    {
        GameSoundManager.instance.setNewVolume_sound(this.soundSlider.value);
    }
}
