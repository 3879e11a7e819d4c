// Stand-in for the social share and sign-in SDK (cn.sharesdk.unity3d): sign-in and sharing are not
// rebuilt. It answers from the WeChat user profile given in the environment variable WECHAT_USER
// (the user-info JSON), read at each call: with a profile the WeChat client counts as present and
// the calls answer Success; without one they answer Fail.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { SinaWeibo = 1, WeChat = 22, WeChatMoments = 23 }

    public enum ResponseState { Begin, Success, Fail, Cancel }

    public enum ContentType { Auto, Text, Image, Webpage }

    public class ShareContent
    {
        internal string text, title, comment, imagePath;
        internal ContentType type;
        public void SetText(string value) { text = value; }
        public void SetTitle(string value) { title = value; }
        public void SetComment(string value) { comment = value; }
        public void SetImagePath(string value) { imagePath = value; }
        public void SetShareType(ContentType value) { type = value; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler showUserHandler;
        public EventHandler shareHandler;

        static readonly HashSet<PlatformType> authorized = new HashSet<PlatformType>();
        static int lastRequest;

        static Dictionary<string, object> Profile()
        {
            string json = Environment.GetEnvironmentVariable("WECHAT_USER");
            return string.IsNullOrEmpty(json) ? null : new JavaScriptSerializer().DeserializeObject(json) as Dictionary<string, object>;
        }

        int Answer(EventHandler handler, PlatformType type, Hashtable data)
        {
            int reqID = ++lastRequest;
            if (data == null)
                data = new Hashtable { { "error_code", -1 }, { "error_msg", "WeChat client not present (no WECHAT_USER profile)" } };
            if (handler != null) handler(reqID, data.ContainsKey("error_code") ? ResponseState.Fail : ResponseState.Success, type, data);
            return reqID;
        }

        /// <summary>
        /// The platform is ignored: with a WECHAT_USER profile every platform, SinaWeibo included,
        /// counts as installed, while the SDK checks the client of the platform asked for.
        /// </summary>
        public bool IsClientValid(PlatformType type) { return Profile() != null; }

        public bool IsAuthorized(PlatformType type) { return authorized.Contains(type); }

        public void CancelAuthorize(PlatformType type) { authorized.Remove(type); }

        public int Authorize(PlatformType type)
        {
            if (Profile() == null) return Answer(authHandler, type, null);
            authorized.Add(type);
            return Answer(authHandler, type, new Hashtable());
        }

        public int GetUserInfo(PlatformType type)
        {
            Dictionary<string, object> profile = Profile();
            return Answer(showUserHandler, type, profile == null ? null : new Hashtable(profile));
        }

        public int ShareContent(PlatformType type, ShareContent content)
        {
            if (Profile() == null) return Answer(shareHandler, type, null);
            Debug.Log("ShareSDK shares to " + type + ": text \"" + content.text + "\", title \"" + content.title + "\", image " + content.imagePath);
            return Answer(shareHandler, type, new Hashtable());
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json) { return new JavaScriptSerializer().Serialize(json); }
    }
}
