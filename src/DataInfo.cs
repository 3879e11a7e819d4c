/*
 * Holds shared game state as public fields on one object that other scripts reach through the
 * instance member of its MonoSingleton base, so values can be read and set without passing them
 * between scripts. It has no methods, so every rule about when a field is set, copied or cleared
 * lives in the code that uses it. Most values are strings kept in Read/Write pairs, alongside bool
 * flags and string lists. Here only HPGet touches it, setting isSave before it loads the CameraGet
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

//实现唯一实例
[System.Serializable]
public class DataInfo : MonoSingleton<DataInfo> {
    /// <summary>
    /// Status values are stored as strings, not numbers, so callers compare or parse the text
    /// themselves.
    /// </summary>
    public string StartStatusRead;      //26是选择男生头像，2选择女生，当时的记录，开始动画时读取判断       
    /// <summary>
    /// Read and Write are separate fields, so a value written here shows up in the Read field only
    /// if some caller copies it across.
    /// </summary>
    public string StartStatusWrite;
    public string StartStatus2Read;        //26是选择男生头像，2选择女生     ，最新的记录，选择决定时判断是否一样
    public string StartStatus2Write;
    public string StartStatusDayRead;     //选择男生头像，选择女生 那一天，没有精灵记录
    public string StartStatusDayWrite;
    public string StartSoundRead;       //字符串，点击后add 2，  AD为开，              初始动画时判断
    public string StartSoundWrite;
    public string StartSound2Read;       //字符串，点击后add 2，  AD为开，              初始动画时判断
    public string StartSound2Write;
    public string StartSound3Read;       //字符串，点击后add 2，  AD为开，              初始动画时判断
    public string StartSound3Write;

    /// <summary>
    /// Each numbered ShanHaiGoStatus Read/Write pair is its own pair of fields and shares no
    /// storage with any other number.
    /// </summary>
    public string ShanHaiGoStatusRead;        //1zxy2, 2b3d4N, 3G4s5f, 4t5g6c, 5hj7q8, 6w8e9r,10 未点击时点击获得本次，caches设置值，开始精灵动画，ID判断值，存储后删除值，存储下一次的精灵信息到指定地方
    public string ShanHaiGoStatusWrite;
    public string ShanHaiGoStatus2Read;     //转盘背景关联            
    public string ShanHaiGoStatus2Write;
    public string ShanHaiGoStatus3Read;     //存储cache地方的值         
    public string ShanHaiGoStatus3Write;
    public string ShanHaiGoStatus4Read;     //下一个apper               
    public string ShanHaiGoStatus4Write;
    public string ShanHaiGoStatus5Read;
    public string ShanHaiGoStatus5Write;
    public string ShanHaiGoStatus6Read;    //下一个精灵催化的动作
    public string ShanHaiGoStatus6Write;
    public string ShanHaiGoStatus10Read;    //精灵抓取时，动画顺序1：甩转盘 2：转盘飞行（此时精灵弹出） 3 ：精灵界面 4：精灵开始搜索动画  5：精灵出现
    public string ShanHaiGoStatus10Write;   //                                      动画顺序 1
    public string ShanHaiGoStatus1xRead;    //精灵id值（转盘界面）
    public string ShanHaiGoStatus1xWrite;


    /// <summary>
    /// These single HP values have list counterparts with matching plural names further down.
    /// </summary>
    public string HPIDRead;           //图鉴界面用的判断条件
    public string HPHourRead;         //转转盘时时间读取
    public string HPHour2Read;        //精灵生成时时间读取
    public string HPMinuteRead;       //转转盘分钟读取
    public string HPMinute2Read;      //精灵时分钟读取
    public string HPTimeRead;
    public string HPisCatchRead;        //1是抓，0没抓
    public string HPCountRead;           //用有个，精灵捕捉数量
    public string HPHour2IDRead;         //图鉴精灵获取时间
    public string HPMinute2IDRead;        //图鉴精灵获取时间
    public string CollectionDetailRead;     //初次判断加载数据       
    public string CollectionDetailWrite;    //生成完一次精灵后，存储数据

    /// <summary>
    /// These Update fields have no Read/Write split and hold one value each.
    /// </summary>
    public string UpdateHPDataHour;          //各种update
    public string UpdateHPDataMinute;
    public string UpdateHPDataHour2;
    public string UpdateHPDataMinute2;
    public string UpdateHPDataTime;
    public string UpdateHPDataisCatch;
    public string UpdateHPDataCount;

    public string ReadHPCounts;          //作为精灵捕捉存储读取位置判断，
    public string WriteHPCounts;
    public string IDnum;                    //精灵图鉴获取判断
    public string HPHourIDRead;             //精灵图鉴时间
    public string HPMinuteIDRead;
    public string ReadHPisCatch;            //精灵捕捉判断条件，精灵捕不捕捉这一片
    public string WriteHPisCatch;
    
    public string ReadHPTime;                     //精灵开始时间，用于跳转入口第一页时读取，切换精灵
    public string WriteHPTime;
  
    public string ReadUnionID;
    public string WriteUnionID;
    public string ReadUnionIDName;
    public string WriteUnionIDName;
    public string ReadUnionIDHead;
    public string WriteUnionIDHead;
    public bool isDetailBack;

    public string tmp;             //临时存值用
    /// <summary>
    /// HPGet sets this to true when its button is released, 0.26 seconds before loading CameraGet,
    /// and nothing here sets it back to false.
    /// </summary>
    public bool isSave;     //是否有精灵刷新选择跳转界面 （进入精灵刷新界面表现）

    //背景
    public bool isStartAnimator;          //开始动画
    public string download;
    public bool isDownload;         //开启动画
    public bool isRanking;               //显示响应界面
    public string paihangbang;
    public bool isPaihangbang;
    public bool isBackDate;

    //比赛界面的bool
    public bool isPaihang;
    public bool isMingci;
    public string mingci;
    public bool isMingciDis;
    public bool isSec;

    public string backString;
    public bool isPaihangNull;

    //抓一次的精灵信息
    public List<string> HPIDReads = new List<string>();
    public List<string> HPHourReads = new List<string>();     
    public List<string> HPHour2Reads = new List<string>();
    public List<string> HPMinuteReads = new List<string>();    
    public List<string> HPMinute2Reads = new List<string>();
    public List<string> HPTimeReads = new List<string>();
    public List<string> HPisCatchReads = new List<string>();
    public List<string> HPCountReads = new List<string>();
    /// <summary>
    /// Both sound flags start true, so music and effects are on until something sets them to false.
    /// </summary>
    public bool isBGM = true;                   //音乐    
    public bool isBGMYX = true;                  //音效  
    public List<string> HPHourIDReads = new List<string>();
    public List<string> HPMinuteIDReads = new List<string>();
    /// <summary>
    /// This count is an int starting at 74, while counts such as HPCountRead are kept as strings.
    /// </summary>
    public int sumGuai = 74;                        //精灵数量

    /// <summary>
    /// This flag starts true, while the bools without an initializer start false.
    /// </summary>
    public bool isCanKZ = true;


    //进入精灵大厅后的，
    public string ShanHaiGoOneXRead;
    public string ShanHaiGoOneXWrite;

}
