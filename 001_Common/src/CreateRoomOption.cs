using UnityEngine;
using TinyFrameWork;

/// <summary>
/// One setting of the create-room windows: a button (named after the setting, under its game's
/// panel) that steps through the choices, and its Label naming the current one.
/// </summary>
public class CreateRoomOption
{
    readonly UILabel label;
    readonly string title;
    readonly int[] values;
    readonly string[] texts;
    int index;

    public CreateRoomOption(GameObject panel, string name, string title, int[] values, string[] texts)
    {
        this.title = title;
        this.values = values;
        this.texts = texts;
        label = GameUtility.FindDeepChild<UILabel>(panel, name + "/Label");
        UIEventListener.Get(label.transform.parent.gameObject).onClick = Next;
        Show();
    }

    public int Value
    {
        get { return values[index]; }
    }

    void Next(GameObject button)
    {
        index = (index + 1) % values.Length;
        Show();
    }

    void Show()
    {
        label.text = title + "：" + texts[index];
    }
}
