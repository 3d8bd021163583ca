/*
 * Shows the nicknames of the seated players on a waiting screen. Awake finds four seat icon
 * sprites, the label under each one and a marker transform by their child names, so UpdateUserInfo
 * must run after Awake or the labels are still unset. UpdateUserInfo then writes each player's
 * nickname into the label for that player's table seat.
 */
using TinyFrameWork;
using Tools;
using UnityEngine;

public class ReadyPage: MonoBehaviour
{
	public UISprite BottomIcon;

	public UISprite LeftIcon;

	public UISprite RightIcon;

	public UISprite TopIcon;

	public LoadWebImage BottomIconImage;

	public LoadWebImage LeftIconImage;

	public LoadWebImage RightIconImage;

	public LoadWebImage TopIconImage;

	public UILabel BottomLabel;

	public UILabel LeftLabel;

	public UILabel RightLabel;

	public UILabel TopLabel;

	public Transform VistSprite;

	public ReadyPage ()
	{
	}

	public void Awake ()
	{
		Debuger.Log ("ReadyPage.init");
		// Seat mapping by child name: "IconSprite" is bottom, "IconSprite1" right, "IconSprite2"
		// top, "IconSprite3" left; renaming these children breaks the lookups.
		this.BottomIcon = GameUtility.FindDeepChild<UISprite> (base.gameObject, "IconSprite");
		this.LeftIcon = GameUtility.FindDeepChild<UISprite> (base.gameObject, "IconSprite3");
		this.RightIcon = GameUtility.FindDeepChild<UISprite> (base.gameObject, "IconSprite1");
		this.TopIcon = GameUtility.FindDeepChild<UISprite> (base.gameObject, "IconSprite2");
		this.BottomLabel = GameUtility.FindDeepChild<UILabel> (base.gameObject, "IconSprite/Label");
		this.LeftLabel = GameUtility.FindDeepChild<UILabel> (base.gameObject, "IconSprite3/Label");
		this.RightLabel = GameUtility.FindDeepChild<UILabel> (base.gameObject, "IconSprite1/Label");
		this.TopLabel = GameUtility.FindDeepChild<UILabel> (base.gameObject, "IconSprite2/Label");
		this.VistSprite = GameUtility.FindDeepChild (base.gameObject, "VistSprite");
	}

	private void Start ()
	{
	}

	private void Update ()
	{
	}

	public void UpdateUserInfo (Common.SHRoom Room, DireCtionID MyDirection)
	{
		// A null list is logged as a count of 0.
		Debuger.Log ("Room.playerList " + (Room.playerList != null ? Room.playerList.Count : 0));
		if (Room.playerList != null) {
			// Labels for empty seats keep their previous text. If two players share a seat, the
			// later one in the list wins.
			foreach (Common.Player player in Room.playerList) {
				if (player.tableIndex == BRIDEMEX.DIR_LTBR.Bottom1) {
					this.BottomLabel.text = player.nickName;
				} else if (player.tableIndex == BRIDEMEX.DIR_LTBR.Right1) {
					this.RightLabel.text = player.nickName;
				} else if (player.tableIndex == BRIDEMEX.DIR_LTBR.Left1) {
					this.LeftLabel.text = player.nickName;
				} else if (player.tableIndex == BRIDEMEX.DIR_LTBR.Top1) {
					this.TopLabel.text = player.nickName;
				}
			}
		}
	}
}
