/*
 * Runs the start screen. On each load it compares this build's version tag with the tag saved
 * through OperatingDB. When they differ, only the update panel is shown while a coroutine rewrites
 * 74 keyed rows of time data, then the new tag is saved and the scene reloads. On every load it
 * also shows a random monster whose stored HP count is positive, restores the saved music and
 * effect toggles, and, when the stored switch is 1 or 2, credits experience for the hours since
 * the last stored visit, using a time fetched over HTTP. Storage goes through a two-step pattern:
 * a DataInfo singleton field is set and then an OperatingDB method writes it, or an OperatingDB
 * read runs and its result is taken from a DataInfo field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System.Net;
using System.Text;

/// <summary>
/// Attach to the start screen's root object. The code reaches its children only by index: 0 is the
/// sound button, 2 the monster image, 4 the update panel, and 0 to 3 are hidden during the rewrite.
/// Reordering them in the hierarchy changes what each call touches.
/// </summary>
public class StartController : MonoBehaviour
{

    /// <summary>
    /// Child 0 of this object, found in Start. It carries the AudioSource played at start, and its
    /// own child 0 is the popup whose children 0 and 1 are the music and effect toggles. Every
    /// handler reaches those through this field.
    /// </summary>
    Button buttonMusic;

    /// <summary>
    /// Saved music setting as read in Start. Only the exact string "1" turns music on; any other
    /// value, null included, leaves it off.
    /// </summary>
    string StartSound;

    /// <summary>
    /// Saved effect setting, read the same way as StartSound and with the same rule that only "1"
    /// counts as on.
    /// </summary>
    string StartYinxiao;
    /// <summary>
    /// Child 4, the panel that stays visible while the rewrite runs. Start toggles it through
    /// GetChild(4) rather than through this field.
    /// </summary>
    GameObject panelGengxin;
    /// <summary>
    /// Version tag of this build. Start compares it with the saved tag and UpdateDB saves it, so
    /// changing this literal makes every install run the rewrite once more on its next start.
    /// </summary>
    string VersionOne = "1220";
    /// <summary>
    /// Tag saved by the last finished rewrite, read back in Start. It differs from VersionOne until
    /// UpdateDB has run on this install.
    /// </summary>
    string VersionTwo;
    /// <summary>
    /// Loop flag for displayYaoGuai. It starts true, is cleared when the loop ends and is never set
    /// back, so the draw loop runs only on the first call for a given instance.
    /// </summary>
    bool isGet = true;
    /// <summary>
    /// 系数
    /// </summary>
    int XiShu;
    /// <summary>
    /// Passes made by the draw loop in displayYaoGuai. At 1000 the loop gives up and uses a fixed
    /// id.
    /// </summary>
    int sumCount;

    /// <summary>
    /// 时间
    /// </summary>
    int YearNow;

    /// <summary>
    /// MonthNow through SecondNow are filled together with YearNow by GetHttpTime and hold 0 until
    /// then. addDashu builds DateTime values from them, so it must run only after that call.
    /// </summary>
    int MonthNow;

    int DayNow;

    int HourNow;

    /// <summary>
    /// Minutes and seconds are logged by GetHttpTime but play no part in addDashu, which counts
    /// whole hours from HourNow alone.
    /// </summary>
    int MinuteNow;

    int SecondNow;
    // Use this for initialization
    void Start()
    {
        // Cached before the version check. The branches below also address this panel as
        // GetChild(4).
        panelGengxin = transform.GetChild(4).gameObject;

        // The build tag is staged on DataInfo here, and the argument-free call on the next line is
        // what writes it, so these two lines keep this order.
        MonoSingleton<DataInfo>.instance.StartStatusWrite = VersionOne;

        MonoSingleton<OperatingDB>.instance.StartStatusWrite();

        // The saved tag is read in two steps: this call, then the DataInfo field copied on the
        // next line. Swapping the two lines would take the field before the read has run.
        MonoSingleton<OperatingDB>.instance.StartStatus2Read();

        VersionTwo = MonoSingleton<DataInfo>.instance.StartStatus2Read;

        // The versions differ when this build has not yet rewritten the schedules. That covers a
        // first install and an upgrade. Only the update panel stays visible while UpdateDate runs.
        // UpdateDate then calls UpdateDB, which saves the new tag and loads this scene again, so
        // the next start takes the else branch.
        if (VersionOne != VersionTwo)
        {
            Debug.Log("is Update Now.... ");

            MonoSingleton<DataInfo>.instance.isStartAnimator = true;

            // Inactive objects receive no clicks, so hiding children 0 to 3 keeps every button,
            // the sound button included, out of reach while the rows are rewritten.
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(true);

            // The rewrite runs as a coroutine, so Start carries on at once. The monster draw, the
            // sound setup and the experience credit below still run on this load, behind the
            // update panel.
            StartCoroutine(UpdateDate());
        }
        else
        {
            // Normal start: the four regular children are shown and the update panel is hidden.
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(4).gameObject.SetActive(false);
        }

        // Listeners are attached on both branches. On the rewrite branch the button is inactive,
        // so they matter only after the reload.
        buttonMusic = transform.GetChild(0).GetComponent<Button>();
        if (buttonMusic != null)
        {
            // Tapping the sound button opens its popup through OnClickSound. The two toggles
            // inside close it again via DelayDis.
            buttonMusic.onClick.AddListener(() =>
           {
               OnClickSound();
           });

            // Child 0 of the popup is the music toggle.
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickMusic();
            });

            // Child 1 of the popup is the effect toggle.
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickYinxiao();
            });
        }

        // The monster image is chosen on every start, whichever branch ran above.
        displayYaoGuai();

        // Playback starts before the saved setting is read. The mute flag set a few lines below
        // decides whether it is heard, so with music off the clip still plays, silently.
        AudioSource audio = buttonMusic.GetComponent<AudioSource>();

        audio.Play();

        // Music setting: the read call runs first, then the value is taken from DataInfo. The
        // effect setting below follows the same two steps.
        MonoSingleton<OperatingDB>.instance.StartSoundRead();

        StartSound = MonoSingleton<DataInfo>.instance.StartSoundRead;

        MonoSingleton<OperatingDB>.instance.StartSound2Read();

        StartYinxiao = MonoSingleton<DataInfo>.instance.StartSound2Read;

        // Only "1" counts as on. "0", an empty string and null all turn music off.
        if (StartSound == "1")
        {
            MonoSingleton<DataInfo>.instance.isBGM = true;
        }
        else
        {
            MonoSingleton<DataInfo>.instance.isBGM = false;
        }

        if (StartYinxiao == "1")
        {
            MonoSingleton<DataInfo>.instance.isBGMYX = true;
        }
        else
        {
            MonoSingleton<DataInfo>.instance.isBGMYX = false;
        }

        // The sprite and the mute flag both follow isBGM, so the toggle's picture and the actual
        // sound agree from the first frame.
        if (MonoSingleton<DataInfo>.instance.isBGM)
        {
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/MusicOn");

            buttonMusic.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/MusicOff");

            buttonMusic.GetComponent<AudioSource>().mute = true;
        }

        // For the effect toggle, this class changes only its sprite; nothing here is muted by it.
        if (MonoSingleton<DataInfo>.instance.isBGMYX)
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOn");
        }
        else
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOff");
        }

        // Reads the switch stored under key "3". Its value picks the experience rate used in
        // addDashu.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoOneXRead("3");

        string ShanHaiGoOneX = MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead;
        // "1" and "2" are the only values that enable the credit. "0", any other string and null
        // all give 0, and addDashu then does nothing.
        switch (ShanHaiGoOneX)
        {
            case "0":
                XiShu = 0;
                break;
            case "1":
                XiShu = 1;
                break;
            case "2":
                XiShu = 2;
                break;
            default:
                XiShu = 0;
                break;
        }
        // Blocks Start until the HTTP request completes. A failed request or an unexpected reply
        // throws here, and the rest of Start, the credit included, does not run.
        GetHttpTime();

        // The credit runs only when the fetched year is 2015 or later.
        if (YearNow >= 2015)
            addDashu(XiShu);
    }

    /// <summary>
    /// 遭遇妖怪
    /// </summary>
    void displayYaoGuai()
    {
        // Monster ids start at 1. UnityEngine.Random.Range with ints excludes the upper bound, so
        // the draw is 1 to sumGuai. For example, with sumGuai 74 the ids run from 1 to 74.
        int RandKey = 1;
        // Draws ids until one has a positive HP count. Each pass reads the count for the drawn id
        // through OperatingDB and then DataInfo, so each draw costs one store read.
        while (isGet)
        {
            RandKey = UnityEngine.Random.Range(1, MonoSingleton<DataInfo>.instance.sumGuai + 1);
            // The id is passed as a string key, the same form the UpdateHPData rows use.
            MonoSingleton<OperatingDB>.instance.ReadHPCount(RandKey.ToString());
            string HPCount = MonoSingleton<DataInfo>.instance.ReadHPCounts;

            // int.Parse throws on an empty or non-numeric count, so such a stored value stops the
            // draw and the rest of Start.
            if (int.Parse(HPCount) > 0)
            {
                isGet = false;
            }

            //死循环的时候有用
            sumCount++;
            // If no id with a positive count turns up within 1000 draws, for example when every
            // count is 0, the loop stops. The fixed id below is then shown, whatever its own
            // count.
            if (sumCount >= 1000)
            {
                isGet = false;

                RandKey = 22;
            }
        }

        // The sprite is loaded from Resources by id, so each possible id needs a sprite of that
        // name under ShanHai. Resources.Load returns null for a missing one, leaving the image
        // without a sprite.
        transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("ShanHai/" + RandKey.ToString());

        Debug.Log("RandKey: " + RandKey);
    }


    /// <summary>
    /// Credits experience for the hours since the last stored visit, then stores the current time
    /// as the new visit. XiShu picks the rate: 1 gives 60 per hour and 2 gives 48 per hour. Zero or
    /// less skips everything, including the visit write.
    /// </summary>
    void addDashu(int XiShu)
    {
        string s1 = null;

        string s2 = null;

        string s3 = null;

        string s4 = null;

        if (XiShu > 0)  //如果开关
        {
            // Keys "11" to "14" hold the last visit's year, month, day and hour. Each is read with
            // the same call-then-field pair, and the single DataInfo field is reused for all four.
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xRead("11");
            s1 = MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xRead;        //年

            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xRead("12");
            s2 = MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xRead;        //月

            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xRead("13");
            s3 = MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xRead;        //日

            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xRead("14");
            s4 = MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xRead;        //小时

            // With no visit stored yet (year "0"), counting starts now: nothing is credited and the
            // visit below is saved.
            if (s1 == "0")
            {
                s1 = YearNow.ToString();
                s2 = MonthNow.ToString();
                s3 = DayNow.ToString();
                s4 = HourNow.ToString();
            }

            // The hour difference may be negative; it is added to whole days times 24, so the
            // total still counts hours across midnight. Example: stored day D at hour 22 and now
            // day D+1 at hour 6 give 1 day and -16 hours, so 24 - 16 = 8 hours.
            int sumHour = HourNow - int.Parse(s4);

            // Only the date parts go into these DateTime values; hours are handled by sumHour
            // above. Convert.ToInt32 throws on non-numeric text, and the constructor throws on an
            // impossible date such as month 0.
            DateTime dt2 = new DateTime(Convert.ToInt32(s1), Convert.ToInt32(s2), Convert.ToInt32(s3));

            DateTime dtNow = new DateTime(YearNow, MonthNow, DayNow);

            TimeSpan sumDay = (dtNow - dt2);

            // Both values are midnights, so TimeSpan.Days is the exact count of calendar days
            // between them.
            int sumDayCount = sumDay.Days;

            int sumHours = sumDayCount * 24 + sumHour;

            Debug.Log("sumHour = " + sumHours);

            // Worked through with 8 hours: XiShu 1 gives 60 * 8 = 480 and XiShu 2 gives 48 * 8 =
            // 384. The result is added to the stored total below.
            int jingyanCount = 0;

            if (XiShu == 1)
            {
                jingyanCount = 60 * sumHours;
            }
            else if (XiShu == 2)
            {
                jingyanCount = 48 * sumHours;
            }
            else
            {
                jingyanCount = 0;
            }

            // The current total is read as text and parsed. int.Parse throws on a non-numeric
            // value, and in that case nothing below, the new visit included, is written.
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatusRead();

            int jingyan = int.Parse(MonoSingleton<DataInfo>.instance.ShanHaiGoStatusRead);

            jingyan += jingyanCount;

            Debug.Log(jingyan);

            // The new total is saved first. Keys 11 to 14 are then overwritten with the current
            // year, month, day and hour, so the next start counts from this moment.
            MonoSingleton<DataInfo>.instance.ShanHaiGoStatusWrite = jingyan.ToString();
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatusWrite();

            // Each time part is staged in the same DataInfo field and written under its own key,
            // so each staging line stays paired with the write right after it.
            MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = YearNow.ToString();
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("11");

            MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = MonthNow.ToString();
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("12");

            MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = DayNow.ToString();
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("13");

            MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite = HourNow.ToString();
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu1xWrite("14");
        }
    }

    /// <summary>
    /// 获取网络时间
    /// </summary>
    void GetHttpTime()
    {
        // Synchronous request. The whole reply text comes back and is parsed below.
        string time = GetWebClient("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2");

        // Takes the text between the first and second '=' and keeps its first 10 characters as a
        // count of seconds. A reply without '=' or with fewer than 10 characters there throws
        // here, and non-digits fail in GetTime.
        string s1 = time.Split('=')[1].Substring(0, 10);

        DateTime dt = GetTime(s1);

        YearNow = dt.Year;

        MonthNow = dt.Month;

        DayNow = dt.Day;

        HourNow = dt.Hour;

        MinuteNow = dt.Minute;

        SecondNow = dt.Second;

        Debug.Log("Time Now:   " + YearNow + MonthNow + DayNow + HourNow + MinuteNow + SecondNow);
    }

    /// <summary>
    /// Downloads the whole body at url as a UTF-8 string, blocking the calling thread until the
    /// read finishes. Network errors surface as a WebException from OpenRead or ReadToEnd.
    /// </summary>
    private static string GetWebClient(string url)
    {
        string strHTML = string.Empty;
        WebClient myWebClient = new WebClient();
        Stream myStream = myWebClient.OpenRead(url);
        StreamReader sr = new StreamReader(myStream, Encoding.GetEncoding("utf-8"));
        strHTML = sr.ReadToEnd();
        // Closing the stream ends the read. The reader built on it is not used after this point.
        myStream.Close();

        return strHTML;
    }


    /// <summary>
    /// Turns a count of seconds since the Unix epoch into a DateTime. Appending seven zeros
    /// multiplies by 10^7, converting seconds to 100 ns ticks. For example, "1500000000" becomes
    /// 15000000000000000 ticks, that is 1,500,000,000 seconds.
    /// </summary>
    public static DateTime GetTime(string timeStamp)
    {
        // The epoch, of unspecified kind, is treated as UTC and moved to the device's time zone.
        // The hours used in addDashu are therefore local hours.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

        // long.Parse throws on non-digits. Ten digits plus seven zeros make 17 digits, well inside
        // the range of long.
        long lTime = long.Parse(timeStamp + "0000000");

        TimeSpan toNow = new TimeSpan(lTime);

        return dtStart.Add(toNow);
    }

    /// <summary>
    /// Rewrites rows "1" to "74" through UpdateHPData, then schedules UpdateDB. Each row is staged
    /// in six shared DataInfo fields before its write: a start hour and minute, an end hour and
    /// minute, a Time value, and isCatch, set to "0" for every row. Each row sets all six, so none
    /// carries over from the row before.
    /// </summary>
    IEnumerator UpdateDate()
    {
        // This block shows the pattern every later block repeats. Only the six staged values and
        // the row key change.
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("1");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("2");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("3");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("4");

        // Start and end can fall in different hours, as here with 10:30 to 11:00, so each end is
        // its own hour-and-minute pair rather than an offset from the start.
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("5");
        // A pause after every fifth row hands control back to Unity, so frames are drawn while the
        // panel is up. The 74 rows give 15 pauses, at least 1.5 seconds before the final wait.
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("6");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("7");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("8");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("9");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("10");
        // Rows 6 to 10 are written. The five-row rhythm holds through row 70.
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("11");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("12");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("13");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("14");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "25";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("15");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("16");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("17");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "40";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("18");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("19");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("20");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("21");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("22");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "8";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("23");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("24");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("25");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("26");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("27");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("28");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("29");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("30");
        // Rows 1 to 30 are stored but the tag is not yet saved. If the app quits at any point
        // before UpdateDB, the tags still differ, and the next start rewrites all 74 rows from row
        // 1.
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("31");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("32");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("33");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("34");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("35");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("36");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("37");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("38");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("39");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("40");
        yield return new WaitForSeconds(0.1f);


        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("41");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("42");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "40";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("43");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("44");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("45");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("46");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("47");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("48");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("49");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("50");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("51");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "40";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("52");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "40";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("53");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("54");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "22";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("55");
        yield return new WaitForSeconds(0.1f);


        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "9";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("56");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("57");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("58");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("59");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "11";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("60");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "20";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("61");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "12";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "50";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("62");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("63");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "18";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("64");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("65");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "21";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("66");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "13";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("67");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("68");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "14";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("69");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "45";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("70");
        yield return new WaitForSeconds(0.1f);

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "19";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "15";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("71");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("72");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "16";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "40";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "17";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "0";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("73");

        MonoSingleton<DataInfo>.instance.UpdateHPDataHour = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute = "10";
        MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 = "23";
        MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataTime = "30";
        MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch = "0";
        MonoSingleton<OperatingDB>.instance.UpdateHPData("74");
        // The last batch holds four rows, 71 to 74, and ends with the same pause as the others.
        yield return new WaitForSeconds(0.1f);

        // UpdateDB is called by name after 3 seconds, so renaming it breaks the reload without a
        // compile error. Counting this wait, the update panel stays up for at least 4.5 seconds.
        Invoke("UpdateDB", 3);

    }

    /// <summary>
    /// Flips the effect flag, shows the matching sprite and saves "1" or "0" through the staging
    /// field, then closes the popup after 0.2 seconds.
    /// </summary>
    void OnClickYinxiao()
    {
        MonoSingleton<DataInfo>.instance.isBGMYX = !MonoSingleton<DataInfo>.instance.isBGMYX;
        if (MonoSingleton<DataInfo>.instance.isBGMYX)
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOn");

            MonoSingleton<DataInfo>.instance.StartSound2Write = "1";
            MonoSingleton<OperatingDB>.instance.StartSound2Write();

        }
        else
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOff");

            MonoSingleton<DataInfo>.instance.StartSound2Write = "0";
            MonoSingleton<OperatingDB>.instance.StartSound2Write();
        }

        // DelayDis is invoked by name, so renaming it stops the popup from closing without any
        // compile error.
        Invoke("DelayDis", 0.2f);
    }

    /// <summary>
    /// Hides the popup that OnClickSound shows. Both toggles end by scheduling this.
    /// </summary>
    void DelayDis()
    {
        buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Works like OnClickYinxiao, for music. The AudioSource mute is kept in step with the flag, so
    /// the change is heard at once.
    /// </summary>
    void OnClickMusic()
    {

        MonoSingleton<DataInfo>.instance.isBGM = !MonoSingleton<DataInfo>.instance.isBGM;
        if (MonoSingleton<DataInfo>.instance.isBGM)
        {
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/MusicOn");

            buttonMusic.GetComponent<AudioSource>().mute = false;

            // Saved as "1" or "0", matching the rule in Start that only "1" means on.
            MonoSingleton<DataInfo>.instance.StartSoundWrite = "1";
            MonoSingleton<OperatingDB>.instance.StartSoundWrite();
        }
        else
        {
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/MusicOff");

            buttonMusic.GetComponent<AudioSource>().mute = true;

            MonoSingleton<DataInfo>.instance.StartSoundWrite = "0";
            MonoSingleton<OperatingDB>.instance.StartSoundWrite();
        }

        Invoke("DelayDis", 0.2f);
    }

    /// <summary>
    /// Attached in Start as the sound button's click listener. It only opens the popup; the toggles
    /// inside do the saving.
    /// </summary>
    public void OnClickSound()
    {
        buttonMusic.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Saves the version tag once the schedule rewrite has finished, then loads the scene again. On
    /// that start the tags match, so the normal screen is shown and the rewrite does not repeat.
    /// </summary>
    void UpdateDB()
    {
        // The tag is saved only here, after the last row. Until then every start sees differing
        // tags and runs the rewrite again.
        MonoSingleton<DataInfo>.instance.StartStatus2Write = VersionOne;

        MonoSingleton<OperatingDB>.instance.StartStatus2Write();

        // Loading "Start" by name runs Start on a fresh instance of this component, which now
        // takes the normal branch. A scene with that name has to be in the build.
        SceneManager.LoadScene("Start");
    }
}
