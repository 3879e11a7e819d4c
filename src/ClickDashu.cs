/*
 * Runs a clickable item that becomes clickable once its animation finishes. A click raises a
 * stored counter, plays a sound and sends the item flying toward Target. Start resumes the
 * animation from a time saved through OperatingDB and DataInfo. Update tracks animation progress,
 * moves the item, and saves that progress whenever another script sets DataInfo.isSave.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data.Common;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;

public class ClickDashu : MonoBehaviour, IPointerDownHandler {

    public GameObject Target;//目标点物体 
    Vector3 Dir; //移动的方向
    Vector3 pre;
    bool ispress;
    bool ismove;
    float ShanHaiGoStatuRead;
    Animator anim;
    string StartSound;
    /// <summary>
    /// Lets each finished animation cycle count only one click. It is cleared on the first click
    /// and set again only while the animation is still running.
    /// </summary>
    int numDaShu;
    private bool isClick = true;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        anim.enabled = true;
    }
    private void Start()
    {
        OperatingDB.instance.ShanHaiGoStatu2Read();
        // The stored value is passed to PlayInFixedTime as a time in seconds, and a non-numeric
        // value makes float.Parse throw.
        ShanHaiGoStatuRead = float.Parse(DataInfo.instance.ShanHaiGoStatus2Read);
        GetComponent<Animator>().PlayInFixedTime("DashuAnimation", 0, ShanHaiGoStatuRead);
        // Direction and start position are read only once, so later moves of Target do not change
        // the path, and every flight resets to pre.
        Dir = (Target.transform.position - transform.position).normalized;
        pre = transform.position;
    }
    /// <summary>
    /// 点中按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (ispress)
        {
            DashuOnClick(); 
            ismove = true;
        }
    }

    /// <summary>
    /// 点击处理
    /// </summary>
    private void DashuOnClick()
    {
        if (isClick)
        {
            isClick = false;

            OperatingDB.instance.ShanHaiGoStatusRead();
            // Example: a stored "4" becomes 5, which is written back and shown.
            numDaShu = Int32.Parse(DataInfo.instance.ShanHaiGoStatusRead);
            numDaShu++;

            OperatingDB.instance.StartSound2Read();
            StartSound = DataInfo.instance.StartSound2Read;

            // Only the stored value "1" unmutes the click sound; any other value lets it play
            // muted.
            if (StartSound == "1")
            {
                DataInfo.instance.isBGM = true;
            }
            else
            {
                DataInfo.instance.isBGM = false;
            }

            transform.GetComponent<AudioSource>().Play();
            if (DataInfo.instance.isBGM)
            {
                transform.GetComponent<AudioSource>().mute = false;
            }
            else
            {
                transform.GetComponent<AudioSource>().mute = true;
            }

            DataInfo.instance.ShanHaiGoStatusWrite = numDaShu.ToString();
            OperatingDB.instance.ShanHaiGoStatusWrite();

            // This depends on the hierarchy: the grandparent's sixth child must have a first child
            // that carries a Text.
            transform.parent.parent.GetChild(5).GetChild(0).GetComponent<Text>().text = numDaShu.ToString();

        }
    }
    void Update()
    {
        if (ismove)
        {
            transform.position = transform.position + Dir * Time.deltaTime * (400f);
            // Moving at 400 units per second, the item stops once it is within 30 units of Target.
            // It then jumps back to pre and plays the default animation state from the start.
            if (Vector3.Magnitude(Target.transform.position - transform.position) <= 30f)
            {
                ismove = false;
                ispress = false;
                transform.position = pre;
                transform.GetComponent<Animator>().Play(0);
              
            }
        }
        // A normalized time of 1 or more means the animation has finished, so the item shows
        // DaShu2 and can be clicked. While the animation runs, the item shows DaShu1 and isClick
        // is rearmed.
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            ispress = true;
            transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/DaShu2");
        }
        else
        {
            ispress = false;
            isClick = true;
            transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("HP/DaShu1");
        }
        if (ispress)
        {
            GetComponent<Button>().enabled = true;
        }
        else
        {
            GetComponent<Button>().enabled = false;
        }
        if (DataInfo.instance.isSave)
        {
            DataInfo.instance.isSave = false;
            // Saves progress multiplied by ten: a normalized time of 0.35 is stored as "3.5".
            DataInfo.instance.ShanHaiGoStatus2Write = (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime*10f).ToString();
            OperatingDB.instance.ShanHaiGoStatu2Write();
      
        }
    }
}
