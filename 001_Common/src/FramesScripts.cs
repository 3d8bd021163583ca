/*
 * Loops the sprite through a fixed prefix plus 1 up to Frames, one name per 0.2 seconds; once i
 * reaches Frames it resets to 0, restarting at name 1.
 */
using UnityEngine;

public class FramesScripts : MonoBehaviour
{
	public UISprite AniSpirte;

	public int Frames = 3;

	private int i;

	private float nextFire;

	private float fireRate = 0.2f;

	private int frames;

	private void Start()
	{
		this.AniSpirte = base.GetComponent<UISprite>();
	}

	private void Update()
	{
		if (this.i < this.Frames)
		{
			if (Time.time > this.nextFire)
			{
				this.nextFire = Time.time + this.fireRate;
				this.AniSpirte.spriteName = "箭头" + (this.i + 1);
				this.i++;
			}
		}
		else
		{
			this.i = 0;
		}
	}
}
