/*
 * Shows a number on a sprite and animates it with a TweenPosition. init picks the background
 * sprite and label from a value. One of the two start methods places the item at a table position
 * and tweens it to a random point or to another table position. Both start methods set up a
 * one-shot tween from the newly placed position, restart it and register OnFinished, which turns
 * the tween off at the end.
 */
using System;
using System.Linq;
using UnityEngine;

public class ChouMaItem : MonoBehaviour
{
	public float AniTimes = 0.3f;

	public UISprite bgSprite;

	public UILabel NumLable;

	public TweenPosition tweenPosition;

	public Vector3 TargetPositon;

	private Vector3 vec;

	private void Start()
	{
	}

	public void init(int Num, int depth = 10)
	{
		if (this.bgSprite == null)
		{
			this.bgSprite = base.GetComponent<UISprite>();
		}
		this.bgSprite.depth = depth;
		// The sprite is picked by range: 1, 2, 3 to 5, 6 to 10, and above 10. Zero and negative
		// values also pass Num <= 5, so 0 gets the third sprite, while 7 gets the fourth.
		if (Num == 1)
		{
			this.bgSprite.spriteName = "小筹码";
		}
		else if (Num == 2)
		{
			this.bgSprite.spriteName = "小筹码1";
		}
		else if (Num <= 5)
		{
			this.bgSprite.spriteName = "小筹码2";
		}
		else if (Num <= 10)
		{
			this.bgSprite.spriteName = "小筹码3";
		}
		else
		{
			this.bgSprite.spriteName = "小筹码4";
		}
		this.NumLable.text = string.Empty + Num;
		// One above the background depth so the number draws on top of the sprite.
		this.NumLable.depth = depth + 1;
	}

	public void StartTweenPositionAni(int TableIndex)
	{
		base.transform.localPosition = BRIDEMEX.FennoDorMain.instance.AreoPositions3[TableIndex];
		this.TargetPositon = this.getRangeTarget();
		this.tweenPosition.enabled = true;
		this.tweenPosition.duration = this.AniTimes;
		this.tweenPosition.from = base.transform.localPosition;
		this.tweenPosition.to = this.TargetPositon;
		this.tweenPosition.style = UITweener.Style.Once;
		this.tweenPosition.gameObject.SetActive(true);
		// Restarts from the from value so a reused item replays the whole move.
		this.tweenPosition.ResetToBeginning();
		EventDelegate.Add(this.tweenPosition.onFinished, new EventDelegate.Callback(this.OnFinished));
	}

	public void StartTweenPositionAniNN(int FromTableIndex, int ToTableIndex)
	{
		base.transform.localPosition = BRIDEMEX.NNGameMain.instance.AreoPositionsNN2[FromTableIndex];
		this.TargetPositon = BRIDEMEX.NNGameMain.instance.AreoPositionsNN2[ToTableIndex];
		this.tweenPosition.enabled = true;
		this.tweenPosition.duration = this.AniTimes;
		this.tweenPosition.from = base.transform.localPosition;
		this.tweenPosition.to = this.TargetPositon;
		this.tweenPosition.style = UITweener.Style.Once;
		this.tweenPosition.gameObject.SetActive(true);
		this.tweenPosition.ResetToBeginning();
		EventDelegate.Add(this.tweenPosition.onFinished, new EventDelegate.Callback(this.OnFinished));
	}

	private Vector3 getRangeTarget()
	{
		float x = UnityEngine.Random.Range(-300f, 300f);
		float y = UnityEngine.Random.Range(-80f, 120f);
		this.vec = new Vector3(x, y, 0f);
		return this.vec;
	}

	public void initPosition()
	{
		base.transform.localPosition = this.getRangeTarget();
	}

	public void OnFinished()
	{
		this.tweenPosition.enabled = false;
	}
}
