/*
 * Runs a WeChat login panel through ShareSDK. Start wires the panel buttons to authorization and
 * user-info requests. It also drops a WeChat authorization when the stored name reads "0", and
 * stores "1" or "0" for whether the WeChat client is valid. The user-info button either shows a
 * two-second notice, when an id and name are already stored, or asks ShareSDK for the profile. A
 * successful profile goes to ResolveJson, which saves id, nickname and avatar URL through the
 * DataInfo and OperatingDB singletons and then loads the HP scene. Each stored value is read from
 * DataInfo right after the matching OperatingDB read call.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;
using System.Collections.Generic;
using MiniJSON1;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class shareAPP : MonoBehaviour
{

    public GameObject panelRoot;
    private ShareSDK ssdk;
    /// <summary>
    /// Child 4 of panelRoot. Its children 0 and 1 are two alternative messages, and panelRoot's
    /// children 0 to 2 are hidden while it shows.
    /// </summary>
    private GameObject Tips;
    public Text text1;
    // Use this for initialization
    void Start()
    {
        ssdk = GetComponent<ShareSDK>();
        // Both handlers must be set before any Authorize or GetUserInfo call so the results come
        // back to this object.
        ssdk.authHandler = AuthResultHandler;
        ssdk.showUserHandler = GetUserInfoResultHandler;
        // Child indexes are fixed: child 1 authorizes, child 2 requests user info and child 4 is
        // Tips, so reordering the panel's children breaks these bindings.
        panelRoot.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(delegate () {  shareAuthor();  });
        panelRoot.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(delegate () { shareUserInfo(); });
        Tips = panelRoot.transform.GetChild(4).gameObject;
        MonoSingleton<OperatingDB>.instance.ShanHaiGoName2Read();
        string ReadUnionIDName = MonoSingleton<DataInfo>.instance.ReadUnionIDName;
        // ResolveJson overwrites the saved profile when the name is "0", so any leftover WeChat
        // authorization is cancelled here to start over.
        if (ReadUnionIDName == "0")
        {
            if (ssdk.IsAuthorized(PlatformType.WeChat))
            {
                ssdk.CancelAuthorize(PlatformType.WeChat);
            }
        }

        bool isHaveWechat = ssdk.IsClientValid(PlatformType.WeChat);
        print("----> isHaveWechat = "+ isHaveWechat);
        text1.text = isHaveWechat.ToString();
        // The flag is set on the DataInfo field first, because StartSound3Write is called right
        // after to store it.
        if (ssdk.IsClientValid(PlatformType.WeChat))
        {
            MonoSingleton<DataInfo>.instance.StartSound3Write = "1";
            MonoSingleton<OperatingDB>.instance.StartSound3Write();

        }
        else
        {
            MonoSingleton<DataInfo>.instance.StartSound3Write = "0";
            MonoSingleton<OperatingDB>.instance.StartSound3Write();          
        }
     }

    void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
            print(MiniJSON.jsonEncode(result));
            // Only a successful result reaches ResolveJson; fail and cancel just log.
            ResolveJson(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            // A Hashtable returns null for a missing key, so an absent error_code or error_msg
            // prints as blank.
            print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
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
        if (state == ResponseState.Success)
        {
            print("authorize success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// 授权
    /// </summary>
    public void shareAuthor()
    {
        ssdk.Authorize(PlatformType.WeChat);
    }

    public void shareUserInfo()
    {
        MonoSingleton<OperatingDB>.instance.ShanHaiGoNameRead();
        string ReadUnionID = MonoSingleton<DataInfo>.instance.ReadUnionID;
        MonoSingleton<OperatingDB>.instance.ShanHaiGoName2Read();
        string ReadUnionIDName = MonoSingleton<DataInfo>.instance.ReadUnionIDName;
        // An id such as "abcd" (length 4) with a name other than "0" skips the request and only
        // shows the notice. An id of length 3, or the name "0", requests the profile.
        if (ReadUnionID.Length >= 4 && ReadUnionIDName != "0")
        {
            Tips.SetActive(true);
            Tips.transform.GetChild(0).gameObject.SetActive(false);
            Tips.transform.GetChild(1).gameObject.SetActive(true);
            Tips.transform.parent.GetChild(0).gameObject.SetActive(false);
            Tips.transform.parent.GetChild(1).gameObject.SetActive(false);
            Tips.transform.parent.GetChild(2).gameObject.SetActive(false);
            // The method is named by string; after 2 seconds DisplayLogin undoes the hiding done
            // above.
            Invoke("DisplayLogin", 2);
        }
        else
        {
            ssdk.GetUserInfo(PlatformType.WeChat);
        }

    }
    /// <summary>
    /// Returns the panel to its login state by hiding Tips and both of its messages and showing
    /// panelRoot's children 0 to 2 again.
    /// </summary>
    void DisplayLogin()
    {
        Tips.SetActive(false);
        Tips.transform.GetChild(0).gameObject.SetActive(false);
        Tips.transform.GetChild(1).gameObject.SetActive(false);
        Tips.transform.parent.GetChild(0).gameObject.SetActive(true);
        Tips.transform.parent.GetChild(1).gameObject.SetActive(true);
        Tips.transform.parent.GetChild(2).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is also what Unity reports for the Android back button, so back quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void ResolveJson(string jsonData)
    {
        // Every key read below must be present or the indexer throws. JSON that is not an object
        // leaves jsonToObject null.
        Dictionary<string, object> jsonToObject = Json.Deserialize(jsonData) as Dictionary<string, object>;
        string country = jsonToObject["country"].ToString();//微信国家
        string province = jsonToObject["province"].ToString();
        string headimgurl = jsonToObject["headimgurl"].ToString();
        string unionid = jsonToObject["unionid"].ToString();
        string openid = jsonToObject["openid"].ToString();
        string nickname = jsonToObject["nickname"].ToString();
        string city = jsonToObject["city"].ToString();
        string sex = jsonToObject["sex"].ToString();
        string language = jsonToObject["language"].ToString();
        string privilege = jsonToObject["privilege"].ToString();
        if (unionid.Length>1)
        {
            MonoSingleton<OperatingDB>.instance.ShanHaiGoNameRead();
            string ReadUnionID = MonoSingleton<DataInfo>.instance.ReadUnionID;
            MonoSingleton<OperatingDB>.instance.ShanHaiGoName2Read();
            string ReadUnionIDName = MonoSingleton<DataInfo>.instance.ReadUnionIDName;
            // The thresholds differ from shareUserInfo: a stored id of length 2 or 3 triggers a
            // new request there but is not overwritten here unless the name is "0".
            if (ReadUnionID.Length < 2|| ReadUnionIDName== "0")
            {
                // Each value becomes a quoted SQL string literal with inner quotes doubled; for
                // example, O'Neil becomes 'O''Neil'. Each Write field is set before its matching
                // OperatingDB write call.
                MonoSingleton<DataInfo>.instance.WriteUnionID = "'" + unionid.Replace("'", "''") + "'";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoNameWrite();
                MonoSingleton<DataInfo>.instance.WriteUnionIDName = "'" + nickname.Replace("'", "''") + "'";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoName2Write();
                MonoSingleton<DataInfo>.instance.WriteUnionIDHead = "'" + headimgurl.Replace("'", "''") + "'";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoName3Write();
                // Shows message child 0, while the already-stored case in shareUserInfo shows
                // child 1.
                Tips.SetActive(true);
                Tips.transform.GetChild(0).gameObject.SetActive(true);
                Tips.transform.GetChild(1).gameObject.SetActive(false);
                Tips.transform.parent.GetChild(0).gameObject.SetActive(false);
                Tips.transform.parent.GetChild(1).gameObject.SetActive(false);
                Tips.transform.parent.GetChild(2).gameObject.SetActive(false);

              
                // The panel stays hidden and GotoHP switches scenes after 2 seconds, so
                // DisplayLogin is not needed here.
                Invoke("GotoHP", 2);
            }         
        }   
    }
    void GotoHP()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("HP");
    }
}
