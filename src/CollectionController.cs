/*
 * Runs the collection screen. On start it wires the music, back and share buttons, applies the
 * saved music and sound-effect settings, and fills each grid slot with creature art or a mosaic,
 * depending on the stored count. About 0.4 s later it may reopen a detail panel whose open state
 * was saved. The sound, share and WeChat popups coordinate through the shared DataInfo.isCanKZ
 * flag and the local isOnClickSound and isOnClickShare flags. A touch that ends below the top
 * eighth of the screen closes them. Back either returns from a detail panel to the list or loads
 * the "HP" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using cn.sharesdk.unity3d;

public class CollectionController : MonoBehaviour {
    private Button buttonMusic;//收集界面背景音乐
    private Button buttonBack;//返回主界面

    /// <summary>
    /// These hold the saved settings as text; only "1" counts as on.
    /// </summary>
    private string StartSound;
    private string StartYinxiao;

    /// <summary>
    /// Child j of this grid is the slot for creature id j + 1.
    /// </summary>
    private GameObject PanelCollection;

    //分享按钮
    private Button btnShare;
    private Button btnWechat;
    private Button btnWeibo;

    private Button btnWechatPengyou;
    private Button btnWechatHaoyou;

    /// <summary>
    /// Taken from the parent of the WeChat button; its auth and share handlers are reassigned
    /// before every share.
    /// </summary>
    cn.sharesdk.unity3d.ShareSDK ssdk;////shareSdk

    /// <summary>
    /// Set only by DelayDis from the saved detail state. A null value means any open detail panel
    /// was opened by ButtonClick, so OnClickBack uses DataInfo.tmp instead.
    /// </summary>
    string numID;//treasure路径

    /// <summary>
    /// Stored counts, where index 0 holds the count for id 1.
    /// </summary>
    List<int> ids = new List<int>();

    /// <summary>
    /// True while the sound popup or the share popup opened through its own button is showing;
    /// DisUI flips isCanKZ only when one of them is set.
    /// </summary>
    private bool isOnClickSound;
    private bool isOnClickShare;

    // Use this for initialization
    void Start()
    {
        // The layout is fixed by child index: 0 music, 1 back, 2 detail panels, 3 list container,
        // 4 share button, with the Weibo and WeChat buttons and the two WeChat targets nested
        // below it.
        buttonMusic = transform.GetChild(0).GetComponent<Button>();
        buttonBack = transform.GetChild(1).GetComponent<Button>();
       PanelCollection = transform.GetChild(3).GetChild(0).gameObject;

        //分享按钮
       btnShare = transform.GetChild(4).GetComponent<Button>();
       btnWeibo = transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Button>();
       btnWechat = transform.GetChild(4).GetChild(0).GetChild(1).GetComponent<Button>();
       ssdk = btnWechat.transform.parent.GetComponent<cn.sharesdk.unity3d.ShareSDK>();//将组件分享按钮中的平台分享按钮收发组件挂载上去
       btnWechatPengyou = btnWechat.transform.GetChild(0).GetChild(0).GetComponent<Button>();
       btnWechatHaoyou = btnWechat.transform.GetChild(0).GetChild(1).GetComponent<Button>();

        if (buttonMusic != null)
        {
            buttonMusic.onClick.AddListener(() => {
                OnClickSound();
            });
            //左音乐
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickMusic();
            });
            //右音效
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickYinxiao();
            });
        }
        if (buttonBack != null)
        {
            buttonBack.onClick.AddListener(() => {
                OnClickBack();
            });
        }

        if (btnShare != null)
        {
            btnShare.onClick.AddListener(() => {
                OnClickShare();
            });
            btnWeibo.onClick.AddListener(() => {
                OnClickWeibo();
            });
            btnWechat.onClick.AddListener(() =>
            {
                OnClickWechat();
            });
            btnWechatPengyou.onClick.AddListener(() =>
            {
                OnClickWechatPY();
            });
            btnWechatHaoyou.onClick.AddListener(() =>
            {
                OnClickWechatHY();
            });
        }

        // The background music always starts playing; the saved setting below only mutes or
        // unmutes it.
        AudioSource audioSource = buttonMusic.GetComponent<AudioSource>();
        audioSource.Play();//播放背景音乐

        // Each OperatingDB read fills the DataInfo field with the matching name, so every call
        // must come before the field is read.
        MonoSingleton<OperatingDB>.instance.StartSoundRead();//读取开启游戏时的音乐信息
        StartSound = MonoSingleton<DataInfo>.instance.StartSoundRead;
        MonoSingleton<OperatingDB>.instance.StartSound2Read();//第二张表是音效的信息
        StartYinxiao = MonoSingleton<DataInfo>.instance.StartSound2Read;

        // Any value other than "1", including null, turns the background music off.
        if (StartSound == "1")
        {
            MonoSingleton<DataInfo>.instance.isBGM = true;
        }
        else
        {
            MonoSingleton<DataInfo>.instance.isBGM = false;
        }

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

        // The sound-effect icon follows the saved setting, "1" meaning on.
        MonoSingleton<DataInfo>.instance.isBGMYX = StartYinxiao == "1";
        if (MonoSingleton<DataInfo>.instance.isBGMYX)
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOn");
        }
        else
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOff");
        }

        #region 收集界面初始化
        // Reads the counts for ids 1 to sumGuai in order; with sumGuai at zero the list stays
        // empty and no slot is touched.
        for (int i = 1; i <= MonoSingleton<DataInfo>.instance.sumGuai; i++)
        {
            MonoSingleton<OperatingDB>.instance.ReadHPCount(i.ToString());
            ids.Add(int.Parse(MonoSingleton<DataInfo>.instance.ReadHPCounts));
        }

        // Slot j shows "ShanHai/(j+1)" and its count when the count is positive. If ids[2] is 4,
        // slot 2 loads "ShanHai/3" and shows "4"; a zero count loads "Mosaic/3". The grid needs at
        // least sumGuai children.
        int j = 0;
        foreach (int tmpId in ids)
        {
            if (tmpId > 0)

            {
                PanelCollection.transform.GetChild(j).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("ShanHai/" + (j + 1).ToString());
                PanelCollection.transform.GetChild(j).GetChild(3).GetChild(0).GetComponent<Text>().text = tmpId.ToString();
            }
            else
            {
                PanelCollection.transform.GetChild(j).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Mosaic/" + (j + 1).ToString());
            }
            j++;
        }
        #endregion
        // DelayDis runs 0.4 s later, after this setup is done.
        Invoke("DelayDis", 0.4f);
    }

    void Update()
    {
        // Only the first touch ending counts, so a release of any other finger is ignored here.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            Vector2 toPosition = Input.GetTouch(0).position;
            // Touch y is measured from the bottom and this uses integer math, so on a
            // 1920-pixel-high screen the limit is 1680. A release in the top 240 pixels leaves the
            // popups open.
            if(toPosition.y<= Screen.height * 7 / 8)
            {
                DisUI();
            }
        }
    }

    private void DisUI()
    {
        // Closes all three popups and flips isCanKZ once, but only when a popup flag is set, so a
        // touch with nothing open changes nothing.
        if (isOnClickShare == true || isOnClickSound == true)
        {
            if (isOnClickShare == true)
            {
                isOnClickShare = false;
            }
            if (isOnClickSound == true)
            {
                isOnClickSound = false;
            }
            buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
            btnShare.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
        }
    }

    private void DelayDis()
    {
        // A saved status 6 of "1" means a detail panel should be reopened for the id saved in
        // status 5.
        MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu6Read();
        string s = MonoSingleton<DataInfo>.instance.ShanHaiGoStatus6Read;
        if (s == "1")
        {
            transform.GetChild(3).gameObject.SetActive(true);//默认是打开的，这时候不做任何的处理，直接显示
            MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu5Read();
            numID = MonoSingleton<DataInfo>.instance.ShanHaiGoStatus5Read;
            // numID is 1-based, so id 5 activates detail child index 4; int.Parse throws if the
            // saved id is not a number.
            transform.GetChild(2).GetChild(int.Parse(numID) - 1).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isDetailBack = true;
            MonoSingleton<OperatingDB>.instance.StartSound3Read();
            string isHaveWechat = MonoSingleton<DataInfo>.instance.StartSound3Read;
            if (isHaveWechat == "1")
            {
                btnShare.gameObject.SetActive(true);//直接设置分享按钮显示
            }
            else
            {
                btnShare.gameObject.SetActive(false);//直接设置分享按钮关闭
            }
        }
    }

    private void OnClickShare()
    {
        // isCanKZ true means no popup is open. The share menu is opened, the other popups are
        // hidden and the flag is flipped to false.
        if (MonoSingleton<DataInfo>.instance.isCanKZ)//如果两个都是关闭的
        {
            btnShare.transform.GetChild(0).gameObject.SetActive(true);
            buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
            isOnClickShare = true;
        }
        else//如果两个都是开启的，这个是第二次点击
        {
            btnShare.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
            isOnClickShare = false;
        }

        // If the sound popup was open, the else branch above has just closed everything and set
        // isCanKZ to true. This block reopens the share menu and flips it back to false, so one
        // tap switches from the sound popup to the share popup.
        if (isOnClickSound == true)
        {
            isOnClickSound = false;
            btnShare.transform.GetChild(0).gameObject.SetActive(true);
            buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
        }
    }


    private void OnClickYinxiao()
    {
        // Each toggle is saved as "1" or "0" by setting the DataInfo write field first and then
        // calling the matching OperatingDB write.
        MonoSingleton<DataInfo>.instance.isBGMYX = !MonoSingleton<DataInfo>.instance.isBGMYX;
        if (MonoSingleton<DataInfo>.instance.isBGMYX)
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOn");
            MonoSingleton<DataInfo>.instance.StartSound2Write = "1";
            MonoSingleton<OperatingDB>.instance.StartSound2Write();//音效
        }
        else
        {
            buttonMusic.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/YinxiaoOff");
            MonoSingleton<DataInfo>.instance.StartSound2Write = "0";
            MonoSingleton<OperatingDB>.instance.StartSound2Write();//音效
        }
        // Closes the sound popup shortly after a toggle; DelayDist flips isCanKZ back and clears
        // the popup's flag as well.
        Invoke("DelayDist", 0.2f);
    }

    private void DelayDist()
    {
        buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
        MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
        isOnClickSound = false;
    }

    private void OnClickMusic()
    {
        // The music toggle mutes the AudioSource on the music button rather than stopping it, so
        // playback position is kept.
        MonoSingleton<DataInfo>.instance.isBGM = !MonoSingleton<DataInfo>.instance.isBGM;
        if (MonoSingleton<DataInfo>.instance.isBGM)
        {
            buttonMusic.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/MusicOn");
            buttonMusic.GetComponent<AudioSource>().mute = false;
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

        Invoke("DelayDist", 0.2f);
    }

    /// <summary>
    /// 点击声音按钮
    /// </summary>
    public void OnClickSound()
    {
        // Mirrors OnClickShare: it opens the sound popup when nothing is open, or closes
        // everything on a second tap.
        if (MonoSingleton<DataInfo>.instance.isCanKZ)//如果两个都是关闭的
        {
            buttonMusic.transform.GetChild(0).gameObject.SetActive(true);
            btnShare.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;//如果点击了，就使按钮都不可用
            isOnClickSound = true;
        }
        else//如果两个都是开启的，这个是第二次点击
        {
            btnShare.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
            isOnClickSound = false;
        }

        // Switching from the share popup: the sound popup is reopened and isCanKZ flipped again,
        // so it ends false with only the sound popup showing.
        if (isOnClickShare == true)
        {
            isOnClickShare = false;//标识改为初始的
            buttonMusic.transform.GetChild(0).gameObject.SetActive(true);
            btnShare.transform.GetChild(0).gameObject.SetActive(false);
            btnWechat.transform.GetChild(0).gameObject.SetActive(false);
            MonoSingleton<DataInfo>.instance.isCanKZ = !MonoSingleton<DataInfo>.instance.isCanKZ;
        }
    }

    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnClickBack()
    {
        // isDetailBack is set by ButtonClick.OnClick and by DelayDis whenever a detail panel is
        // open.
        if (MonoSingleton<DataInfo>.instance.isDetailBack)
        {
            //直接显示列表
            MonoSingleton<DataInfo>.instance.isDetailBack = false;
            // A saved detail state is cleared by writing "0" to status 6, so the panel does not
            // reopen on the next visit.
            if (numID != null)
            {
                transform.GetChild(2).GetChild(int.Parse(numID) - 1).gameObject.SetActive(false);
                transform.GetChild(3).gameObject.SetActive(true);
                MonoSingleton<DataInfo>.instance.ShanHaiGoStatus6Write = "0";
                MonoSingleton<OperatingDB>.instance.ShanHaiGoStatu6Write();//将详细面板的显示状态从1改变为0
                numID = null;
            }
            else
            {
                // Panels opened from the list use the id ButtonClick left in DataInfo.tmp.
                transform.GetChild(2).GetChild(int.Parse(MonoSingleton<DataInfo>.instance.tmp) - 1).gameObject.SetActive(false);
                transform.GetChild(3).gameObject.SetActive(true);
            }

            btnShare.gameObject.SetActive(false);//点击返回的时候将分享按钮设置为不显示
            btnShare.transform.GetChild(0).gameObject.SetActive(false);//点击返回的时候将分享选择板设置为不显示
        }
        else
        {
            // Leaves for the "HP" scene after 0.5 s when no detail panel is open.
            Invoke("DelayBack", 0.5f);
        }
    }

    private void DelayBack()
    {
        SceneManager.LoadScene("HP");
    }

    #region  分享

    void OnClickWeibo()
    {
        Share(PlatformType.SinaWeibo);
    }

    void OnClickWechat()
    {
        // Opens the WeChat target menu while keeping the share menu visible.
        btnWechat.transform.GetChild(0).gameObject.SetActive(true);
        btnShare.transform.GetChild(0).gameObject.SetActive(true);
        buttonMusic.transform.GetChild(0).gameObject.SetActive(false);
    }

    void OnClickWechatPY()
    {
        ssdk.authHandler = AuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        // Authorization is requested only when the platform is not already authorized; the share
        // call below runs either way.
        if (!ssdk.IsAuthorized(PlatformType.WeChat))
        {
            ssdk.Authorize(PlatformType.WeChat);
        }
        ShareContent content = new ShareContent();
        content.SetText("我抓到了一只妖怪，快来看看吧！");
        content.SetTitle("山海Go");
        content.SetComment("快去下载吧：http://www.taptap.com/app/14957");
        content.SetShareType(ContentType.Image);
        // On mobile a relative screenshot name is saved under persistentDataPath, which is the
        // path given to the share content.
        Application.CaptureScreenshot("Shot4Share.png");
        content.SetImagePath(Application.persistentDataPath + "/Shot4Share.png");
        // Unlike Share, this checks authorization for WeChat but sends the content to WeChat
        // Moments.
        ssdk.ShareContent(PlatformType.WeChatMoments, content);
    }

    void OnClickWechatHY()
    {
        Share(PlatformType.WeChat);
    }

    /// <summary>
    /// Builds image content from a fresh screenshot and shares it to the given platform, using the
    /// same text and title as OnClickWechatPY.
    /// </summary>
    void Share(PlatformType type)
    {
        ssdk.authHandler = AuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        if (!ssdk.IsAuthorized(type))
        {
            ssdk.Authorize(type);
        }
        ShareContent content = new ShareContent();
        content.SetText("我抓到了一只妖怪，快来看看吧！");
        content.SetTitle("山海Go");
        content.SetComment("快去下载吧：http://www.taptap.com/app/14957");
        content.SetShareType(ContentType.Image);
        Application.CaptureScreenshot("Shot4Share.png");
        content.SetImagePath(Application.persistentDataPath + "/Shot4Share.png");
        ssdk.ShareContent(type, content);
    }

    void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("authorize success !");
        }
        else if (state == ResponseState.Fail)
        {
            // On failure the SDK result table is read for its "error_code" and "error_msg"
            // entries.
            print("fail! error code = " + result["error_code"] +
            "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
    }
    #endregion
}
