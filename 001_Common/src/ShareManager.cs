/*
 * Bridges ShareSDK for WeChat sharing and sign-in, and turns a signed-in profile into a login
 * message for the game server. Start registers the singleton and wires ShareSDK's share, authorize
 * and user-info callbacks. With a saved openid in PlayerPrefs, LoginWechat connects or reuses the
 * open socket, and OnConnect sends the cached profile. Otherwise it asks WeChat for authorization:
 * AuthResultHandler requests the user profile, and GetUserInfoResultHandler stores openid,
 * nickname, head image and sex in fields and PlayerPrefs around connecting. Share methods build
 * ShareContent webpages or screenshots, and a successful share reports a reward code to the
 * server.
 */
using UnityEngine;
using System.Collections;
using System;
using cn.sharesdk.unity3d;
using LitJson;
using System.IO;
using System.Text.RegularExpressions;
using Common;

/// <summary>
/// ShareSDK初始化
/// </summary>
public class ShareManager : MonoBehaviour
{
    public string LockRandKey = string.Empty;
    /// <summary>
    /// Selects the path in LoginWechat: true goes through the cached openid or WeChat
    /// authorization, false connects directly; OnConnect sets it to true before sending a login.
    /// </summary>
    public bool isAndroid = true;
    /// <summary>
    /// When true, OnConnectFail shows the loading window and makes no reconnect attempt.
    /// </summary>
    public bool isSameUserLogin;
    public bool isshuijiLogin;
    public bool IsNoHaveChat;
    /// <summary>
    /// ShareSDK component assigned in the scene; Start attaches the callbacks to it, so share and
    /// login results are handled only after Start has run.
    /// </summary>
    public ShareSDK ssdk;
    static ShareManager m_Instance;
    /// <summary>
    /// Profile sent at login. It is filled from the WeChat user-info result or from the PlayerPrefs
    /// keys prefixed Test, and keeps these initial values when neither has set it.
    /// </summary>
    private string openid = string.Empty;
    private string headimgurl = "https://images.example/default_headimg.png";
    private string nickname = string.Empty;
    private int sex = 1;

    public static ShareManager Instance
    {
        get
        {
            return m_Instance;
        }
    }
    #region ShareSDK
    /// <summary>
    /// The singleton is set here rather than in Awake, so Instance is null until Start runs.
    /// </summary>
    void Start()
    {
        m_Instance = this;
        ssdk.shareHandler = ShareResultHandler;
        ssdk.authHandler = AuthResultHandler;
        ssdk.showUserHandler = GetUserInfoResultHandler;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ShareWechatMoments()
    {
        UIToast.Instance.SetText("正在请求调用微信，请稍等···",3);
        ShareContent content = new ShareContent();

        // The link is always androidUrl; iosUrl is only logged.
        string iosXiazai = User.wxinfo.androidUrl;
        Debuger.LogError("iosXiazai==========" + iosXiazai);
        Debuger.LogError("User.wxinfo.iosUrl==========" + User.wxinfo.iosUrl);
        Debuger.LogError("User.wxinfo.androidUrl==========" + User.wxinfo.androidUrl);

        if (User.wxinfo.shareGold1 > 0)
        {
            content.SetText("延庆麻将，朋友随时随地开打，每天分享送房卡，快来和我一起玩吧！");
            content.SetTitle("延庆麻将");
        }
        else
        {
            content.SetText("延庆麻将，朋友随时随地开打，每天分享送房卡，快来和我一起玩吧！");
            content.SetTitle("延庆麻将");
        }
        content.SetUrl(iosXiazai);
        content.SetImageUrl("http://203.0.113.10:8089/images/tt.png");
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(PlatformType.WeChatMoments, content);

    }
    public void ShareMainWeChat()
    {
        UIToast.Instance.SetText("正在请求调用微信，请稍等···",3);

        ShareContent content = new ShareContent();

        string iosXiazai = User.wxinfo.androidUrl;
        Debuger.LogError("iosXiazai==========" + iosXiazai);
        Debuger.LogError("User.wxinfo.iosUrl==========" + User.wxinfo.iosUrl);
        Debuger.LogError("User.wxinfo.androidUrl==========" + User.wxinfo.androidUrl);
        if (User.wxinfo.shareGold2 > 0)
        {
            content.SetText("延庆麻将，朋友随时随地开打，每天分享送房卡，快来和我一起玩吧！");
            content.SetTitle("延庆麻将");
        }
        else
        {
            content.SetText("延庆麻将，朋友随时随地开打，每天分享送房卡，快来和我一起玩吧！");
            content.SetTitle("延庆麻将");
        }


        content.SetUrl(iosXiazai);
        content.SetImageUrl("https://images.example/share_icon.png");
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(PlatformType.WeChat, content);
    
    }

    /// <summary>
    /// Waits for end of frame so the rendered frame is complete. It then reads the whole screen
    /// into an RGB24 texture, encodes it as JPEG at quality 50 and overwrites Shot4Share.jpg in
    /// persistentDataPath.
    /// </summary>
    IEnumerator GetCapture()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);

        byte[] imagebytes = tex.EncodeToJPG(50);
        tex.Compress(false);
        File.WriteAllBytes(Application.persistentDataPath + "/Shot4Share.jpg", imagebytes);
    }

    public void CaptureWeChatMoments()
    {
        // The share is sent once the coroutine has written the file.
        ShareContent content = new ShareContent();

        content.SetText("快来挑战我吧！");
        content.SetShareType((int)ContentType.Image);
        // This path must match the file GetCapture writes; ShareSDK gets it only when
        // ShareAfterCapture sends the content.
        content.SetImagePath(Application.persistentDataPath + "/Shot4Share.jpg");
        StartCoroutine(ShareAfterCapture(PlatformType.WeChatMoments, content));
    }

    /// <summary>
    /// Yielding the nested coroutine holds the share until the screenshot file has been written, so
    /// the image reflects the current frame rather than an earlier capture.
    /// </summary>
    private IEnumerator ShareAfterCapture(PlatformType platform, ShareContent content)
    {
        yield return StartCoroutine(GetCapture());
        ssdk.ShareContent(platform, content);
    }
    /// <summary>
    /// Loads the cached profile, using the current field values as defaults for missing keys, so
    /// nothing changes when no profile was saved.
    /// </summary>
    public void GetSimpleLocalStorage()
    {
        openid = PlayerPrefs.GetString("Testopenid", openid);
        nickname = PlayerPrefs.GetString("Testnickname", nickname);
        headimgurl = PlayerPrefs.GetString("Testheadimgurl", headimgurl);
        sex = PlayerPrefs.GetInt("Testsex", sex);
    }

    /// <summary>
    /// Saves the profile; LoginWechat treats the presence of Testopenid as an already signed-in
    /// user.
    /// </summary>
    public void SimpleLocalStorage()
    {
        PlayerPrefs.SetString("Testopenid", openid);
        PlayerPrefs.SetString("Testnickname", nickname);
        PlayerPrefs.SetString("Testheadimgurl", headimgurl);
        PlayerPrefs.SetInt("Testsex", sex);
    }
    public void DeleteSimpleLocalStorage()
    {
        if (PlayerPrefs.HasKey("Testopenid"))
        {
            PlayerPrefs.DeleteKey("Testopenid");
            PlayerPrefs.DeleteKey("Testnickname");
            PlayerPrefs.DeleteKey("Testheadimgurl");
            PlayerPrefs.DeleteKey("Testsex");
        }
        // DeleteAll follows the per-key deletes and clears every other PlayerPrefs entry too,
        // including the volume and music settings MusicManager reads.
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Same flow as CaptureWeChatMoments, but the screenshot goes to a WeChat chat instead of
    /// Moments.
    /// </summary>
    public void CaptureWeChat()
    {
        ShareContent content = new ShareContent();

        content.SetText("快来挑战我吧！");
        content.SetShareType((int)ContentType.Image);
        content.SetImagePath(Application.persistentDataPath + "/Shot4Share.jpg");
        StartCoroutine(ShareAfterCapture(PlatformType.WeChat, content));
    }

   

    public void SharezjhGameMainWeChat(string RoomID, string PlayMood, string PlayMoodAll)
    {
        Debuger.LogError("RoomID==========="+RoomID);
        Debuger.LogError("PlayMood=========" + PlayMood);
        Debuger.LogError("PlayMoodAll=======" + PlayMoodAll);
        UIToast.Instance.SetText("正在请求调用微信，请稍等···",3);

        ShareContent content = new ShareContent();

        string iosXiazai = User.wxinfo.androidUrl;
        Debuger.LogError("iosXiazai==========" + iosXiazai);
        Debuger.LogError("User.wxinfo.iosUrl==========" + User.wxinfo.iosUrl);
        Debuger.LogError("User.wxinfo.androidUrl==========" + User.wxinfo.androidUrl);
        content.SetText(PlayMoodAll + "，速度来！ ");
        // The title joins the room id, game name, PlayMood and PlayMoodAll with commas; for
        // example, RoomID 123456 gives a title starting 房间号：123456,延庆麻将,.
        content.SetTitle("房间号："+ RoomID + ",延庆麻将," + PlayMood + "," + PlayMoodAll + ",速度来！");
        content.SetUrl(iosXiazai);
        content.SetImageUrl("https://images.example/share_icon.png");
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(PlatformType.WeChat, content);

    }
    /// <summary>
    /// Same invite as SharezjhGameMainWeChat, without PlayMood in the title.
    /// </summary>
    public void ShareGameMainWeChat(string RoomID, string PlayMoodAll)
    {
        Debuger.LogError("RoomID===========" + RoomID);
        Debuger.LogError("PlayMoodAll=======" + PlayMoodAll);
        UIToast.Instance.SetText("正在请求调用微信，请稍等···",3);

        ShareContent content = new ShareContent();

        string iosXiazai = User.wxinfo.androidUrl;
        Debuger.LogError("iosXiazai==========" + iosXiazai);
        Debuger.LogError("User.wxinfo.iosUrl==========" + User.wxinfo.iosUrl);
        Debuger.LogError("User.wxinfo.androidUrl==========" + User.wxinfo.androidUrl);
        content.SetText(PlayMoodAll + "，速度来！ ");
        content.SetTitle("房间号："+ RoomID + ",延庆麻将," + PlayMoodAll + ",速度来！");
        content.SetUrl(iosXiazai);
        content.SetImageUrl("https://images.example/share_icon.png");
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(PlatformType.WeChat, content);

    }

    /// <summary>
    /// Shares a replay code in a text naming the local player's nickname, with the download link
    /// and icon.
    /// </summary>
    public void ShareHuiFang(string RoomID)
    {
        UIToast.Instance.SetText("正在请求调用微信，请稍等···",3);

        ShareContent content = new ShareContent();

        string iosXiazai = User.wxinfo.androidUrl;
        Debuger.LogError("iosXiazai==========" + iosXiazai);
        Debuger.Log("延庆麻将的玩家" + User.Local.nickName + "分享了一个回放码：" + RoomID + "，在游戏战绩界面中点击查看他人回放按钮，输入回放码即可查看。");
        content.SetText("延庆麻将的玩家" + User.Local.nickName + "分享了一个回放码：" + RoomID + "，在游戏战绩界面中点击查看他人回放按钮，输入回放码即可查看。");
        content.SetTitle("延庆麻将");
        content.SetUrl(iosXiazai);
        content.SetImageUrl("https://images.example/share_icon.png");
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(PlatformType.WeChat, content);

    }
    /// <summary>
    /// Does nothing when offline. Otherwise it starts QQ authorization, whose result passes through
    /// AuthResultHandler and then the user-info handler, as with WeChat.
    /// </summary>
    public void LoginQQ()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        else
        {
            ssdk.Authorize(PlatformType.QQ);
        }
    }

    /// <summary>
    /// Reopens the loading window by hiding and then showing it. Unless isSameUserLogin is set, it
    /// retries: if the socket reports connected it sends the login directly, otherwise it starts a
    /// new login-server connection.
    /// </summary>
    void OnConnectFail()
    {
        TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_Loading);
        TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading);
        if (isSameUserLogin)
        {
        }
        else
        {
            Debuger.LogError("连接失败，重新连接···············");

            if (!MMOGameSocket.Instance.IsDisconnected)
            {
                OnConnect(true);
            }
            else
            {
                bool isNetConnect = MessageManager.Instance.ConnectLoginServer();
            }
        }
    }
    /// <summary>
    /// Socket connect callback: with true it sends the login, with false it does nothing.
    /// </summary>
    void OnConnect(bool OnConnectbool)
    {
        if (OnConnectbool)
        {
            System.Random rnd = new System.Random();
            isAndroid = true;
            if (isAndroid)
            {
                // Nicknames longer than 5 characters are cut to 5 plus "..", so a 7-character name
                // becomes 7 characters: 5 and "..". The trim is repeated after
                // GetSimpleLocalStorage because that call may load a longer saved name.
                if (nickname.Length > 5)
                {
                    nickname = nickname.Substring(0, 5) + "..";
                }
                GetSimpleLocalStorage();
                if (nickname.Length > 5)
                {
                    nickname = nickname.Substring(0, 5) + "..";
                }
                int sex1 = 1;
                sex1 = 1;
                // WechatPlatform maps by position, so the JSON's openid key carries nickname and
                // its nickname key carries headimgurl. The real openid is the first argument, and
                // the final argument is the constant 1 while the JSON carries the stored sex.
                MessageManager.Instance.MSG_C2S_C2S_Login(openid, JsonMapper.ToJson(WechatPlatform(nickname, headimgurl, sex), false).ToString(), MessageManager.Instance.VCode, sex1);
                Debuger.LogError("发送用户登陆消息 nickname======" + nickname);
            }
            else
            {
                string rndKey = rnd.Next(100000, 999999).ToString();
                if (isshuijiLogin == false)
                {
                    rndKey = LockRandKey;
                    if (PlayerPrefs.HasKey("Testopenid"))
                    {
                        rndKey = PlayerPrefs.GetString("Testopenid", openid);
                    }
                    rndKey = SystemInfo.deviceUniqueIdentifier;
                }
                openid = rndKey + "";
                nickname = "游客用户";
                headimgurl = "https://img3.doubanio.com/lpic/s26921690.jpg";
                sex = 2;
                int sex1 = 1;
                sex1 = 1;
                SimpleLocalStorage();

                MessageManager.Instance.MSG_C2S_C2S_Login(rndKey + "", JsonMapper.ToJson(WechatPlatform("游客用户", "https://img3.doubanio.com/lpic/s26921690.jpg", 1), false).ToString(), MessageManager.Instance.VCode, sex1);
            }
        }
    }


    /// <summary>
    /// When offline it shows a toast and stops. A saved openid skips WeChat authorization: the
    /// login either reuses an open socket or connects and lets the OnConnect callback send it.
    /// Without a saved openid, WeChat authorization starts and login continues in the callbacks.
    /// </summary>
    public void LoginWechat()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debuger.Log("请保持网络通畅！");
            UIToast.Instance.SetText("请保持网络通畅！",20);
            return;
        }
        if (isAndroid)
        {
            if (PlayerPrefs.HasKey("Testopenid"))
            {
                UIToast.Instance.SetText("正在登录，请稍等！", 3);
                if (!MMOGameSocket.Instance.IsDisconnected)
                {
                    OnConnect(true);
                }
                else
                {
                    // Callbacks are attached only when ConnectLoginServer returns true; a false
                    // return shows a network toast and leaves them as they were.
                    if (MessageManager.Instance.ConnectLoginServer())
                    {
                        MMOGameSocket.Instance.OnConnectFail = OnConnectFail;
                        MMOGameSocket.Instance.OnConnect = OnConnect;
                    }
                    else
                    {
                        UIToast.Instance.SetText("请连接上网络！", 3);
                    }
                }
            }
            else
            {
                UIToast.Instance.SetText("正在请求微信权限，请稍等！", 3);
                ssdk.Authorize(PlatformType.WeChat);
            }
        }
        else
        {
            if (!MMOGameSocket.Instance.IsDisconnected)
            {
                OnConnect(true);
            }
            else
            {
                if (MessageManager.Instance.ConnectLoginServer())
                {
                    MMOGameSocket.Instance.OnConnectFail = OnConnectFail;
                    MMOGameSocket.Instance.OnConnect = OnConnect;
                }
                else
                {
                    UIToast.Instance.SetText("请连接上网络！", 3);
                }
            }
        }
    }

    #region UI处理
    /// <summary>
    /// On success, copies sex, nickname, openid and headimgurl from the result where present,
    /// keeping old values for missing keys. int.Parse throws if sex is not an integer string. The
    /// profile is saved to PlayerPrefs only when a login is sent or a connection is started.
    /// </summary>
    void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            Debuger.Log("=====================" + type + cn.sharesdk.unity3d.MiniJSON.jsonEncode(result));

            if (result.ContainsKey("sex"))
            {
                sex = int.Parse(result["sex"].ToString());
                Debuger.Log("nsex=====================" + sex);
            }

            if (result.ContainsKey("nickname"))
            {
                nickname = result["nickname"].ToString();
                Debuger.Log("nickname=====================" + UniToGB(result["nickname"].ToString()));

            }
            if (result.ContainsKey("openid"))
            {
                openid = result["openid"].ToString();
                Debuger.Log("openid=====================" + openid);
            }
            if (result.ContainsKey("headimgurl"))
            {
                headimgurl = result["headimgurl"].ToString();

                Debuger.Log("headimgurl=============" + headimgurl);
            }
            if (!MMOGameSocket.Instance.IsDisconnected)
            {
                OnConnect(true);
                SimpleLocalStorage();
                Debuger.Log("JsonMapper.ToJson(WechatPlatform(nickname, headimgurl))======" + JsonMapper.ToJson(WechatPlatform(nickname, headimgurl, sex), false).ToString());
            }
            else
            {
                if (MessageManager.Instance.ConnectLoginServer())
                {
                    MMOGameSocket.Instance.OnConnectFail = OnConnectFail;
                    MMOGameSocket.Instance.OnConnect = OnConnect;
                    SimpleLocalStorage();
                    Debuger.Log("JsonMapper.ToJson(WechatPlatform(nickname, headimgurl))======" + JsonMapper.ToJson(WechatPlatform(nickname, headimgurl, sex), false).ToString());
                }
                else
                {
                    UIToast.Instance.SetText("请连接上网络！", 3);
                }
            }

        }
        else if (state == ResponseState.Fail)
        {
            // Failure and cancellation only print to the console; no login or toast follows.
            print("fail! error code = " + result["error_code"] + "; error  = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// Builds an anonymous object that JsonMapper serializes with the keys openid, nickname and
    /// sex, filled by position from mtype, mindex and msex.
    /// </summary>
    public static object WechatPlatform(string mtype, string mindex,int msex)
    {
        return new
        {
            openid = mtype,
            nickname = mindex,
            sex = msex
        };
    }

    public static string UniToGB(string str)
    {
        string finalresult = "";
        int count = 0;
        str = str.Replace("\"", "");
        MatchCollection results = System.Text.RegularExpressions.Regex.Matches(str, @"\\u([\w]{2})([\w]{2})", RegexOptions.IgnoreCase);
        byte[] bytes1 = new byte[2];
        if (results.Count != 0)
        {
            foreach (Match result in results)
            {
                bytes1[0] = (byte)int.Parse(result.Groups[2].Value, System.Globalization.NumberStyles.HexNumber);
                bytes1[1] = (byte)int.Parse(result.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
                string chr = System.Text.Encoding.Unicode.GetString(bytes1);
                count++;
                // The first match is replaced in str and later ones in the running result. Replace
                // substitutes every occurrence, so repeated escapes are converted at once.
                if (count == 1)
                {
                    finalresult = str.Replace(result.Groups[0].Value, chr);
                }
                else
                {
                    finalresult = finalresult.Replace(result.Groups[0].Value, chr);
                }
            }
            return finalresult;
        }
        else
        {
            // Without escapes, the quote-stripped string comes back unchanged.
            return str;
        }
    }
    /// <summary>
    /// 分享回调
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        UnityEngine.Debug.LogError("state==================" + state);
        if (state == ResponseState.Success)
        {
            if (type == PlatformType.WeChat)
            {
                MessageManager.Instance.MSG_C2S_Share_Reward(1);
            }
            if (type == PlatformType.WeChatMoments)
            {
                MessageManager.Instance.MSG_C2S_Share_Reward(2);
            }

           
        }
        else if (state == ResponseState.Fail)
        {
        }
        else if (state == ResponseState.Cancel)
        {
        }
    }
    /// <summary>
    /// 授权回调
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        Debuger.Log("AuthResultHandler--------------------------------");
        if (state == ResponseState.Success)
        {
            ssdk.GetUserInfo(type);
        }
        else if (state == ResponseState.Fail)
        {
        }
        else if (state == ResponseState.Cancel)
        {
        }
    }
    #endregion
    #endregion

   
}
