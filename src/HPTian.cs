/*
 * Drives a skin-choice screen with two skins (girl and boy), each either locked, owned or in use,
 * all kept in records read and written through the OperatingDB and DataInfo singletons. Start
 * wires up the panels and buttons, then displayTianLuo paints every button and panel from the
 * stored records. Pressing a skin that is not owned starts a native purchase on Android or iOS,
 * with skin remembering which one was pressed. When a result string arrives through OnSubmit or
 * OnPay, onReceiveZFResult unlocks and selects that skin, stores a fetched network time and
 * repaints.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.IO;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;

public class HPTian : MonoBehaviour
{
    GameObject PanelBack;
    GameObject PanelCollection;
    GameObject PanelZhao;
    GameObject PanelGirl;
    GameObject PanelBoy;
    GameObject PanelPay;

    Button btnPanelZhao, btnGril, btnBoy;

    /// <summary>
    /// Set to 1 or 2 by ButtonGril or ButtonBoy before a purchase starts, so onReceiveZFResult
    /// knows which skin to unlock. It stays 0 until one of them is pressed, and then a successful
    /// result unlocks nothing.
    /// </summary>
    int skin;
    /// <summary>
    /// Set only by OnPay on a "1" result. Once true, later iOS purchase taps no longer open
    /// PanelPay.
    /// </summary>
    bool isPay;

    /// <summary>
    /// The fields from here to SecondNow stay 0 until GetHttpTime parses a response. That is why
    /// the YearNow &gt;= 2015 check skips saving after a failed fetch.
    /// </summary>
    int YearNow;
    int MonthNow;
    int DayNow;
    int HourNow;
    int MinuteNow;
    int SecondNow;

    /// <summary>
    /// "__Internal" binds to native functions linked into the iOS build. They are used only on the
    /// IPhonePlayer branches.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _zfbPay(string user_id, string skin_sid, string pay_type);

    [DllImport("__Internal")]
    private static extern void _zfbPayNow();

    // Use this for initialization

    void Start()
    {

        // The lookups below depend on fixed child indices. This object's parent is PanelBack, and
        // PanelZhao is index 2 under PanelBack's own parent, so reordering the hierarchy breaks
        // them.
        PanelBack = (this.transform.parent as Transform).gameObject;
        PanelCollection = PanelBack.transform.GetChild(1).gameObject;
        PanelZhao = PanelBack.transform.parent.GetChild(2).gameObject;
        PanelGirl = PanelBack.transform.GetChild(1).GetChild(1).gameObject;
        PanelBoy = PanelBack.transform.GetChild(1).GetChild(2).gameObject;

        btnPanelZhao = (this.transform).GetComponent<Button>();
        btnGril = PanelZhao.transform.GetChild(0).GetComponent<Button>();
        btnBoy = PanelZhao.transform.GetChild(1).GetComponent<Button>();
        PanelPay = PanelZhao.transform.GetChild(4).gameObject;
        // Both overlays start hidden. PanelZhao is shown by this object's own button through
        // ButtonZhao.
        PanelPay.SetActive(false);
        PanelZhao.SetActive(false);

        btnPanelZhao.onClick.AddListener(() =>
        {
            ButtonZhao();
        });

        btnGril.onClick.AddListener(() =>
        {
            ButtonGril();
        });
        btnBoy.onClick.AddListener(() =>
        {
            ButtonBoy();
        });
        // Child 3 of PanelPay is its confirm button, which hands off to the native _zfbPayNow.
        PanelPay.transform.GetChild(3).transform.GetComponent<Button>().onClick.AddListener(()=> {
            ButtonPay();
        });
        displayTianLuo();
    }
    void displayTianLuo()
    {
        // Each read is a two-step pattern: the OperatingDB call with a record key comes first,
        // then the value is taken from DataInfo. Record "1" decides the girl button's sprite: "1"
        // gives GrilNotUse, anything else gives GrilLock.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("1");
        string inquiryISFree = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
        if (inquiryISFree == "1")
        {
            btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilNotUse");
            PanelBoy.SetActive(false);
            PanelGirl.SetActive(false);
        }
        else
        {
            btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilLock");
            PanelBoy.SetActive(false);
            PanelGirl.SetActive(false);
        }
        // Record "2" decides the boy button's sprite in the same way.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("2");
        string inquiry1ISFree = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
        if (inquiry1ISFree == "1")
        {
            btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyNotUse");
        }
        else
        {
            btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyLock");
        }
        // Record "3" holds the selection. "1" shows the girl panel and "2" shows the boy panel.
        // Any other value leaves both panels hidden by the earlier branch, and the GrilUse or
        // BoyUse sprite overrides the one set above.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("3");
        string inquiryuse = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
        if (inquiryuse == "1")
        {

            btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilUse");
            PanelGirl.SetActive(true);
            PanelBoy.SetActive(false);
        }
        else if (inquiryuse == "2")
        {
            btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyUse");
            PanelBoy.SetActive(true);
            PanelGirl.SetActive(false);
        }
    }

    void ButtonZhao()
    {
        PanelZhao.SetActive(true);
        PanelCollection.SetActive(false);
    }

    void ButtonGril()
    {
        // A stored "0" means the girl skin is not owned, which starts a purchase. Any other value
        // just selects it.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("1");
        string inquiryISFree = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
        if (inquiryISFree == "0")
        {
            MonoSingleton<OperatingDB>.instance.ShanHaiGoNameRead();
            string Username = MonoSingleton<DataInfo>.instance.ReadUnionID;
            // Purchases need a stored user id of at least 4 characters. A shorter id makes the tap
            // do nothing.
            if (Username.Length >= 4)
            {
                skin = 1;
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    // On Android the purchase is started by calling a method on the current
                    // activity, passing the user id, the item id and a payment type.
                    jo.Call("intentSecoendActivity", Username, "SN-29478", "alipay");
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    _zfbPay(Username, "SN-29478", "alipay");
                    // PanelPay lets the user confirm through ButtonPay, but only while no
                    // successful OnPay has been seen.
                    if (!isPay)
                    {
                        PanelPay.SetActive(true);
                    }
                    else {
                        PanelPay.SetActive(false);
                    }
                }

            }
        }
        else
        {
            btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilUse");
            btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyNotUse");
            // Selecting an owned skin writes "1" into record "3", the same value displayTianLuo
            // reads back to show the girl panel.
            MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite = "1";
            MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXWrite("3");
            PanelGirl.SetActive(true);
            PanelBoy.SetActive(false);
        }
    }
    void ButtonPay()
    {
        _zfbPayNow();
    }
    /// <summary>
    /// Public entry for a purchase result. It forwards any string to onReceiveZFResult and closes
    /// both overlays even when the result is not "1".
    /// </summary>
    public void OnSubmit(string idStr)
    {
        Debug.Log("-------------> " + idStr);
        onReceiveZFResult(idStr);
        PanelPay.SetActive(false);
        PanelZhao.SetActive(false);
    }
    /// <summary>
    /// Reacts only to "1". Apart from the overlays, it also sets isPay, which later purchase taps
    /// check.
    /// </summary>
    void OnPay(string idStr)
    {
        Debug.Log("-------------> " + idStr);
        if (idStr == "1")
        {
            onReceiveZFResult(idStr);
            PanelPay.SetActive(false);
            PanelZhao.SetActive(false);
            isPay = true;
        }
    }
    void ButtonBoy()
    {

        // This mirrors ButtonGril for record "2", item id and skin 2.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("2");
        string inquiryISFree = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
        if (inquiryISFree == "0")
        {
            MonoSingleton<OperatingDB>.instance.ShanHaiGoNameRead();
            string Username = MonoSingleton<DataInfo>.instance.ReadUnionID;
            if (Username.Length >= 4)
            {
                skin = 2;
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("intentSecoendActivity", Username, "SN-92648", "alipay");
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    _zfbPay(Username, "SN-92648", "alipay");
                    if (!isPay)
                    {
                        PanelPay.SetActive(true);
                    }
                    else {
                        PanelPay.SetActive(false);
                    }

                }

            }
        }
        else
        {
            btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilNotUse");
            btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyUse");
            // Writes "2" into record "3" so the boy panel is shown on the next repaint.
            MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite = "2";
            MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXWrite("3");
            PanelGirl.SetActive(false);
            PanelBoy.SetActive(true);
        }
    }

    void onReceiveSkinStatus(string str)
    {

    }
    void onReceiveZFResult(string str1)
    {
        // Only the result string "1" changes anything. Every other value is ignored.
        if (str1 == "1")
        {
            if (skin == 1)
            {
                // This marks record "1" as owned, then checks record "2" only to choose between
                // BoyLock and BoyNotUse.
                MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite = "1";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXWrite("1");
                btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilUse");
                MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("2");
                string inquiry = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
                if (inquiry == "0")
                {
                    btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyLock");
                }
                else
                {
                    btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyNotUse");
                }
                MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite = "1";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXWrite("3");
                PanelGirl.SetActive(true);
                PanelBoy.SetActive(false);
            }
            if (skin == 2)
            {
                // The DataInfo value "1" is written into record "2" to mark it owned, while record
                // "3" later receives "2".
                MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite = "1";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXWrite("2");
                MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("1");
                string inquiry = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
                if (inquiry == "0")
                {
                    btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilLock");
                }
                else
                {
                    btnGril.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/GrilNotUse");
                }
                btnBoy.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/BoyUse");
                MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite = "2";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXWrite("3");
                PanelBoy.SetActive(true);
                PanelGirl.SetActive(false);
            }
            // After an unlock, the current time is fetched and its year, month, day and hour are
            // stored in status records "11" to "14". Minute and second are not stored.
            GetHttpTime();
            if (YearNow >= 2015) {
                MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = YearNow.ToString();
                MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("11");
                MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = MonthNow.ToString();
                MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("12");
                MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = DayNow.ToString();
                MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("13");
                MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = HourNow.ToString();
                MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("14");

            }
            // A full repaint from the stored records reconciles every sprite and panel, and child
            // 0 of this object is then hidden.
            displayTianLuo();
            this.transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// This blocks until the remote time service answers or fails. It expects text where the 10
    /// characters after the first '=' are a Unix time in seconds.
    /// </summary>
    void GetHttpTime()
    {

        string url = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2";


        string result = GetWebClient(url);

        string[] temp = result.Split('=');
        // An empty reply from GetWebClient splits into one element, so the method returns and
        // leaves the time fields unchanged.
        if (temp.Length < 2 || temp[1].Length < 10)
        {
            return;
        }
        string searchstring = temp[1].Substring(0, 10);
        DateTime tt = GetTime(searchstring);
        YearNow = tt.Year;
        MonthNow = tt.Month;
        DayNow = tt.Day;
        HourNow = tt.Hour;
        MinuteNow = tt.Minute;
        SecondNow = tt.Second;

        // The parts are concatenated without separators, so 2020-1-2 3:04:05 prints as
        // "2020123405".
        Debug.Log("Time Now:   " + YearNow + MonthNow + DayNow + HourNow + MinuteNow + SecondNow);
    }
    /// <summary>
    /// Any exception is swallowed and an empty string is returned, so callers must cope with "".
    /// </summary>
    private static string GetWebClient(string url)
    {
        string strResult = string.Empty;
        try
        {
            WebClient wc = new WebClient();
            Stream mystream = wc.OpenRead(url);
            StreamReader sr = new StreamReader(mystream, Encoding.GetEncoding("utf-8"));
            strResult = sr.ReadToEnd();
            mystream.Close();
        }
        catch (Exception)
        {
        }
        return strResult;
    }
    /// <summary>
    /// Appending seven zeros turns seconds into 100-nanosecond ticks: "1000000000" becomes 10^16
    /// ticks, which is 10^9 seconds added to the epoch converted to device local time. long.Parse
    /// throws if the input is not all digits.
    /// </summary>
    public static DateTime GetTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

}
