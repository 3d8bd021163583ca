using TinyFrameWork;
using UnityEngine;

/// <summary>
/// The UI rank game pannel item.
/// </summary>
public class UIRankGamePannelItem:MonoBehaviour
{
	public UILabel Label0;

	public UILabel Label1;

	public UILabel Label2;

	public UIRankGamePannelItem ()
	{
	}
   
    /// <summary>
    /// Start this instance
	/// Use this for initialization
    /// </summary>
	private void Start ()
	{
		// These lookups run in Start, so calling SetLabel before the first frame after activation
		// finds the labels still unset unless assigned in the inspector.
		Label0 = GameUtility.FindDeepChild<UILabel> (base.gameObject, "Label0");
		Label1 = GameUtility.FindDeepChild<UILabel> (base.gameObject, "Label1");
		Label2 = GameUtility.FindDeepChild<UILabel> (base.gameObject, "Label2");
	}

    /// <summary>
    /// Update this instance
    /// </summary>
    /// <description>
    /// Update is called once per frame
    /// </description>
	private void Update ()
	{
	}

	/// <summary>
	/// Sets the label.
    /// </summary>
    /// <param name="num">Number.</param>
    /// <param name="Name">Name.</param>
    /// <param name="score">Score.</param>
	public void SetLabel (string num, string Name, string score)
	{
		// Label0 shows the rank, Label1 the name and Label2 the score.
		Label0.text = num;
		Label1.text = Name;
		Label2.text = score;
	}
}
