/*
 * Reads and writes the settings. Music and sound are stored as floats in PlayerPrefs and switch
 * between 0 and 1. The background track is stored as an int that cycles through 1 to 3. Each click
 * changes the stored value, asks MusicManager to apply it, then calls Refresh. Refresh redraws
 * every label from the stored values, so the labels always show what was saved.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Settings: music and sound on/off (PlayerPrefs "shezhi_yinyue"/"shezhi_yinxiao", applied by
/// MusicManager), dialect voices (UIBaseWindow.IsFangyan) and the background track ("bgyingyue" 1-3).
/// </summary>
public class UIShezhi : UIBaseWindow
{
    public GameObject musicButton;
    public UILabel musicLabel;
    public GameObject soundButton;
    public UILabel soundLabel;
    public GameObject fangyanButton;
    public UILabel fangyanLabel;
    public GameObject bgButton;
    public UILabel bgLabel;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Shezhi;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(musicButton).onClick = MusicClick;
        UIEventListener.Get(soundButton).onClick = SoundClick;
        UIEventListener.Get(fangyanButton).onClick = FangyanClick;
        UIEventListener.Get(bgButton).onClick = BgClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    /// <summary>
    /// inLobby: opened from the lobby (true) or from a table (false). Both show the stored settings.
    /// </summary>
    public void setShezhi(bool inLobby)
    {
        Refresh();
    }

    void Refresh()
    {
        // A missing key reads as 1.0, so it shows on; any positive value counts as on.
        musicLabel.text = PlayerPrefs.GetFloat("shezhi_yinyue", 1.0f) > 0 ? "音乐：开" : "音乐：关";
        soundLabel.text = PlayerPrefs.GetFloat("shezhi_yinxiao", 1.0f) > 0 ? "音效：开" : "音效：关";
        fangyanLabel.text = IsFangyan ? "方言：开" : "方言：关";
        int bg = PlayerPrefs.GetInt("bgyingyue", 1);
        // A stored value outside 1 to 3 is shown as track 1.
        bgLabel.text = "背景音乐" + (bg >= 1 && bg <= 3 ? bg : 1);
    }

    void MusicClick(GameObject button)
    {
        // A stored value of 0 becomes 1, and any positive value becomes 0.
        PlayerPrefs.SetFloat("shezhi_yinyue", PlayerPrefs.GetFloat("shezhi_yinyue", 1.0f) > 0 ? 0f : 1f);
        MusicManager.Instance.updateSetting();
        Refresh();
    }

    void SoundClick(GameObject button)
    {
        PlayerPrefs.SetFloat("shezhi_yinxiao", PlayerPrefs.GetFloat("shezhi_yinxiao", 1.0f) > 0 ? 0f : 1f);
        MusicManager.Instance.updateSetting();
        Refresh();
    }

    void FangyanClick(GameObject button)
    {
        // This flag is not written to PlayerPrefs here; the label only reflects it.
        IsFangyan = !IsFangyan;
        Refresh();
    }

    void BgClick(GameObject button)
    {
        // Cycles 1 to 2 to 3 and back to 1, since 3 % 3 + 1 = 1. An out-of-range 5 gives 3.
        int bg = PlayerPrefs.GetInt("bgyingyue", 1) % 3 + 1;
        PlayerPrefs.SetInt("bgyingyue", bg);
        MusicManager.Instance.AgainYinYue(bg);
        Refresh();
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
