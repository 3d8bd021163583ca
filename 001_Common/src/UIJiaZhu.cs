using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Raise popup of the three-card tables: one button per stake above the room's current bet, up to
/// the bet of 10 at which the table stops offering raise; a pick sends it as the raise.
/// </summary>
public class UIJiaZhu : UIBaseWindow
{
    public const int MaxBet = 10;

    public UIGrid grid;
    public GameObject valueButton;
    public GameObject closeButton;

    private readonly List<GameObject> buttons = new List<GameObject>();

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIJiaZhu;
        base.InitWindowOnAwake();
        InitWindowData();
        valueButton.SetActive(false);
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        for (int i = 0; i < buttons.Count; i++)
        {
            Destroy(buttons[i]);
        }
        buttons.Clear();
        foreach (int value in RaiseValues(User.Local.LocalUserSHRoom.roomZjhInfo.curBet))
        {
            GameObject button = Instantiate(valueButton);
            button.name = "Value" + value;
            button.transform.parent = grid.transform;
            button.SetActive(true);
            button.GetComponent<UILabel>().text = value.ToString();
            int raise = value;
            UIEventListener.Get(button).onClick = delegate (GameObject go) { ValueClick(raise); };
            buttons.Add(button);
        }
        grid.Reposition();
    }

    /// <summary>The stakes a raise may reach from the current bet.</summary>
    public static List<int> RaiseValues(int curBet)
    {
        List<int> values = new List<int>();
        for (int value = curBet + 1; value <= MaxBet; value++)
        {
            values.Add(value);
        }
        return values;
    }

    private void ValueClick(int value)
    {
        MessageManager.Instance.MSG_C2S_ZjhSkillJiaZhu(value);
        UIManager.GetInstance().HideWindow(windowID);
    }

    private void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
