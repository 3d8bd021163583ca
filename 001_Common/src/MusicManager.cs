/*
 * Singleton that plays looping background music on one AudioSource and one-shot sound effects on
 * another, with volumes read from PlayerPrefs. Awake registers the instance and takes the music
 * source from backSprite. Start applies the saved volumes and selects the stored track, falling
 * back to track 1. AgainYinYue swaps the music clip only when the track number changes, and
 * restarts it only if the saved music flag is nonzero. PlaySource loads a clip by name from a
 * bundle, trying .ogg and then .mp3, and plays it once at the saved effect volume.
 */
using UnityEngine;
using Common;
using System;
using TinyFrameWork;

/// <summary>
/// 音乐，一般用于播放BGM
/// </summary>
public class MusicManager : MonoBehaviour
{

	#region 字段
	static MusicManager m_Instance;
	public Transform backSprite;
	public AudioSource AS;
    public AudioSource ASyinxiao;
    public AudioClip homebg;
	public AudioClip gamebg;
	public AudioClip gamebg2;
	public AudioClip gamebg3;
	
	public float shezhi_yinyue;
	public float shezhi_yinxiao;
	public StringChat[] StringChates;
	public int bgInt = 0;
	#endregion

	#region 属性
	public static MusicManager Instance {
		get {
			return m_Instance;
		}
	}
	#endregion

	#region 方法
	/// <summary>
	/// Linear search of StringChates by id; returns the first matching Title, or null when none
	/// match.
	/// </summary>
	public string GetStringChatesFromID(string mid) {
		for (int i = 0; i < StringChates.Length; i++) {
			if (StringChates[i].id.Equals(mid)) {
				return StringChates[i].Title;
			}
		}
		return null;
	}

	void Awake () {
		m_Instance = this;
        // Replaces any AS assigned in the inspector with the AudioSource on backSprite's
        // GameObject.
        AS = backSprite.gameObject.GetComponent<AudioSource>();
    }

	public void PlaySource(string str)
	{

         AudioClip ac = BundleManager.LoadAudioClip(str, ".ogg", "sounds");
		if(ac == null)
		{
			ac = BundleManager.LoadAudioClipMP3(str,".mp3", "sounds");
		}
		if(ac == null)
		{
			return;
		}
		PlayAudioSource(ac);
	}

    public void PlayAudioSource(AudioClip clip)
    {

        if (clip == null)
        {
            return;
        }
        // Re-reads the effect volume on every play, defaulting to 1, so a changed setting applies
        // without calling updateSetting.
        shezhi_yinxiao = PlayerPrefs.GetFloat("shezhi_yinxiao", 1.0f);
        ASyinxiao.PlayOneShot(clip, shezhi_yinxiao);
    }





    // Use this for initialization
    void Start ()
	{
		updateSetting ();
        // Only stored values 1 to 3 are valid tracks; anything else, including a missing key read
        // as 0, starts track 1.
        if (PlayerPrefs.GetInt("bgyingyue") == 1 || PlayerPrefs.GetInt("bgyingyue") == 2 || PlayerPrefs.GetInt("bgyingyue") == 3)
        {
            AgainYinYue(PlayerPrefs.GetInt("bgyingyue"));
        }
        else
        {
            AgainYinYue(1);
        }
    }
	
    /// <summary>
    /// 设置音乐
    /// </summary>
    /// <param name="shezhi_yinyue11"></param>
    public void setYinYue(float shezhi_yinyue11)
    {
        AS.volume = shezhi_yinyue11;
    }
    /// <summary>
    /// 设置音效
    /// </summary>
    /// <param name="shezhi_yinyue11"></param>
    public void setYinXiao(float shezhi_yinyue11)
    {
        ASyinxiao.volume = shezhi_yinyue11;
    }
    /// <summary>
    /// 设置静音
    /// </summary>
    /// <param name="shezhi_yinyue11"></param>
    public void setYinYueBG(bool shezhi_yinyue11)
    {
        // Muting sets the volume to 0; unmuting restores shezhi_yinyue, the value last read by
        // updateSetting.
        if (shezhi_yinyue11 == false)
            AS.volume = 0;
        else
            AS.volume = shezhi_yinyue;
    }

    public void AgainYinYue(int bg)
    {
        // bgInt starts at 0, so the first call with 1, 2 or 3 assigns a clip; a repeat call with
        // the same number leaves the playing track alone.
        if(bgInt==bg)
        {
            return;
        }
        bgInt = bg;
        if (bg == 1)
            AS.clip = homebg;
        else if (bg == 2)
            AS.clip = gamebg2;
        else if (bg == 3)
            AS.clip = gamebg3;
        // A nonzero saved flag (default 1) restarts the clip from the beginning; with 0 the new
        // clip is set but not played.
        bool shezhi_yinyue11 = Convert.ToBoolean(PlayerPrefs.GetInt("shezhi_yinyue",1));
        if (shezhi_yinyue11 == true)
        {
            AS.Stop();
            AS.Play();
        }
    }

    /// <summary>
    /// 跟新设置
    /// </summary>
    public void updateSetting()
    {
        shezhi_yinyue = PlayerPrefs.GetFloat("shezhi_yinyue", 1.0f);
        shezhi_yinxiao = PlayerPrefs.GetFloat("shezhi_yinxiao", 1.0f);
        setYinYue(shezhi_yinyue);
        setYinXiao(shezhi_yinxiao);
    }
    
    // Update is called once per frame
    void Update ()
	{
	}
	#endregion
}
