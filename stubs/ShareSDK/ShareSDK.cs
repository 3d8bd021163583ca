// Stands in for ShareSDK (cn.sharesdk.unity3d), the WeChat/QQ sign-in and sharing service. There is
// no WeChat here: Authorize and GetUserInfo answer at once through the handlers with the user given
// in the environment variable SHARESDK_USER (a JSON object such as {"openid":"o-player1",
// "nickname":"player1","headimgurl":"","sex":1,"unionid":"u-player1"}, that one when unset), and
// ShareContent reports success.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        private const string UserSetting = "SHARESDK_USER";
        private const string DefaultUser = "{\"openid\":\"o-player1\",\"nickname\":\"player1\",\"headimgurl\":\"\",\"sex\":1,\"unionid\":\"u-player1\"}";

        public EventHandler authHandler;
        public EventHandler showUserHandler;
        public EventHandler shareHandler;

        private int reqID;

        public void Authorize(PlatformType platform)
        {
            AnswerWithUser(authHandler, platform);
        }

        public void GetUserInfo(PlatformType platform)
        {
            AnswerWithUser(showUserHandler, platform);
        }

        public void ShareContent(PlatformType platform, ShareContent content)
        {
            // ShareSDK sends the content to the chosen platform and answers later; here nothing
            // leaves the process, and shareHandler runs before this returns, with a copy of the
            // set fields as data.
            Debug.Log("ShareSDK: shared to " + platform + ": " + global::MiniJSON.Json.Serialize(content.fields));
            if (shareHandler != null)
                shareHandler(++reqID, ResponseState.Success, platform, new Hashtable(content.fields));
        }

        private void AnswerWithUser(EventHandler handler, PlatformType platform)
        {
            string json = Environment.GetEnvironmentVariable(UserSetting);
            if (string.IsNullOrEmpty(json))
                json = DefaultUser;
            Dictionary<string, object> user = global::MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
            Hashtable result = new Hashtable();
            ResponseState state = ResponseState.Success;
            if (user == null)
            {
                state = ResponseState.Fail;
                result["error_code"] = -1;
                result["error_msg"] = UserSetting + " is not a JSON object: " + json;
            }
            else
            {
                foreach (KeyValuePair<string, object> field in user)
                    result[field.Key] = field.Value;
            }
            if (handler != null)
                handler(++reqID, state, platform, result);
        }
    }

    public class ShareContent
    {
        internal readonly Hashtable fields = new Hashtable();

        public void SetText(string text)
        {
            fields["text"] = text;
        }

        public void SetTitle(string title)
        {
            fields["title"] = title;
        }

        public void SetUrl(string url)
        {
            fields["url"] = url;
        }

        public void SetImageUrl(string imageUrl)
        {
            fields["imageUrl"] = imageUrl;
        }

        public void SetImagePath(string imagePath)
        {
            fields["imagePath"] = imagePath;
        }

        public void SetShareType(int shareType)
        {
            fields["type"] = shareType;
        }
    }

    public enum PlatformType
    {
        WeChat,
        WeChatMoments,
        QQ
    }

    public enum ContentType
    {
        Image = 2,
        Webpage = 4
    }

    public enum ResponseState
    {
        Success,
        Fail,
        Cancel
    }
}
